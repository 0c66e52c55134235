/*
 * At Awake, scans the assigned animation clips for events whose function name contains
 * PlayFaceAnimation. It logs two line-aligned lists: the clip names and those events' string
 * parameters.
 */
using System.Collections.Generic;
using UnityEngine;

public class FacialParser : MonoBehaviour
{
	public List<AnimationClip> AnimList;
	private string outputAnimationNames;
	private string outputFacialNames;

	private void Awake()
	{
		outputAnimationNames = string.Empty;
		outputFacialNames = string.Empty;

		if (AnimList != null && AnimList.Count > 0)
		{
			foreach (AnimationClip anim in AnimList)
			{
				AnimationEvent[] eventos = anim.events;
				if (eventos != null && eventos.Length > 0)
				{
					foreach (AnimationEvent evento in eventos)
					{

						if (evento.functionName.Contains("PlayFaceAnimation"))
						{
							outputAnimationNames += anim.name + "\n";
							// Both strings grow in step, so line n of each log refers to the same
							// event; a clip with two matching events appears twice.
							outputFacialNames +=  evento.stringParameter + "\n";
						}
					}
				}
			}
			Debug.Log(outputAnimationNames);
			Debug.Log(outputFacialNames);
		}
	}
}
