/*
 * Shows a localized loading label and the load progress as a percentage, for example 42%.
 */
using UnityEngine;

public class PreloadView : AbstractView
{
	public UILabel labelLoading;
	public UILabel labelProgress;
	public AudioClip soundLoading;
	
	private void Start()
	{
		labelLoading.text = i18n.GetString(19);
	}
	
	public void RefreshProgress(int progress)
	{
		labelProgress.text = progress + "%";
	}
}
