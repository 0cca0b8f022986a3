/*
 * Waits for SuperSDK to finish initializing, then chooses a logo sprite name from the platform
 * marking and enables the background image. Nothing is shown until initialization completes, so
 * the logo and image stay in their scene state until then.
 */
using Assets.Src.Core.External;
using UnityEngine;
using UnityEngine.UI;

class LoadingBG : MonoBehaviour
{
    [UnityEngine.SerializeField]
    SpriteText logo;

    [UnityEngine.SerializeField]
    Image img;

    void Start()
    {
        StartCoroutine("WaitForSuperSDKInit");
    }

    System.Collections.IEnumerator WaitForSuperSDKInit()
    {
        // This polls once per frame with no timeout, so the loop keeps running for as long as
        // Inited stays false.
        while (!SuperSDK.INS.Inited)
            yield return null;
            
        var pfMarking = SuperSDK.INS.PFMarking;

        // Each of the four known markings maps to its own sprite name, and any other value,
        // including null, falls through to "logo".
        if (pfMarking == "iclock_ios")
            logo.UpdateIcon("logo_fhsg_zh_hk", true);
        else if (pfMarking == "iclock_lsby_ios")
            logo.UpdateIcon("logo_lsby", true);
        else if (pfMarking == "zs_sg_ios")
            logo.UpdateIcon("logo_fhsg_zh_cn", true);
        else if (pfMarking == "zs_tq_ios")
            logo.UpdateIcon("logo_fhtq", true);
        else
            logo.UpdateIcon("logo", true);

        // The image is enabled only after a logo has been chosen.
        img.enabled = true;

        StopCoroutine("WaitForSuperSDKInit");
    }
}
