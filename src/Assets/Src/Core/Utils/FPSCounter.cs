/*
 * Declares FPSCounter, a MonoBehaviour component whose body has no members.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour
{

}
