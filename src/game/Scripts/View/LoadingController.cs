using UnityEngine;
using System.Collections;

public class LoadingController : AbstractController
{
	private LoadingView loadingView;

	private AsyncOperation async = null;

	private void Awake()
	{
		loadingView = GetComponent<LoadingView>();
	}

	private void Start()
	{
		AudioUtil.PlaySoundEffect(loadingView.soundLoading);
		StartCoroutine(loadScene());
	}

	private IEnumerator loadScene() {
		yield return new WaitForEndOfFrame();

		async = Application.LoadLevelAsync("Race");
		async.allowSceneActivation = false;
		while(async.progress < 0.9f)
		{
			loadingView.RefreshProgress((int)(async.progress*100));
			yield return new WaitForEndOfFrame();
		}
		loadingView.RefreshProgress(100);
		loadingView.RefreshProgress(ClickToContinue);
	}

	private void ClickToContinue(GameObject go)
	{
		async.allowSceneActivation = true;
	}

	public override void Back(GameObject button) { }
}
