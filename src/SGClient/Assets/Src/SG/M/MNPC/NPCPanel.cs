/*
 * Walks NPCs one at a time along their mark lines while the panel is enabled. NPC n follows
 * markLines[n] at a constant speed and is hidden at the end, then the next NPC starts, wrapping
 * back to the first after the last.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MWorld.Visual;
using DG.Tweening;
using FF.Common;
using UnityEngine;

public class NPCPanel : MonoBehaviour
{
	[SerializeField]
	List<MainCityMarkLine> markLines;

	[SerializeField]
	List <GameObject> NPCList;

	private int index;

	Sequence walkSequence;

	private float speed = 40;

	void OnEnable()
	{
		DoWalk();
	}

	void OnDisable()
	{
		if(walkSequence.IsNotNull())
		{
			walkSequence.Kill();
			walkSequence=null;
		}

		// Disabling kills the running walk and hides every NPC. The index is kept, so re-enabling
		// restarts the interrupted NPC from its first mark.
		foreach(var NPC in NPCList)
		{
			NPC.SetActive(false);
		}
	}

	private void DoWalk()
	{
		walkSequence=DOTween.Sequence();

		var NPC=NPCList[index];

		NPC.SetActive(true);

		var line=markLines[index];

		var lastMarkRTran=line.Marks[0];

		var NPCRTran=NPC.GetRectTrans();

		NPCRTran.anchoredPosition = lastMarkRTran.anchoredPosition;


		for(int i = 1; i < line.Marks.Count; i++)
		{
			var markRTran=line.Marks[i];

			var distance=Vector2.Distance(lastMarkRTran.anchoredPosition,markRTran.anchoredPosition);

			// Segment time is distance divided by speed in units per second, e.g. 200 units at 40
			// takes 5 seconds, so every NPC walks at the same pace.
			var duration=distance/speed;

			walkSequence.Append(NPCRTran.DOAnchorPos(markRTran.anchoredPosition,duration).SetEase(Ease.Linear));

			lastMarkRTran=markRTran;
		}

		walkSequence.AppendCallback(Complete);
	}

	private void Complete()
	{
		var NPC=NPCList[index];

		NPC.SetActive(false);

		index++;

		if (index >= NPCList.Count)
		{
			index=0;
		}

		DoWalk();
	}
}
