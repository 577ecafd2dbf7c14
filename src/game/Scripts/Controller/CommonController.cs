using UnityEngine;

// The common scene's stage: levels, garage, exams and award matches are shown in front of it.
// The 3D car stage and its camera are art: only the car view's object is kept here.
public class CommonController : MonoBehaviour
{
	public CarShowWidget carShowWidget;

	void Start()
	{
		SceneConstant.OnCommonSceneLoaded(this);
	}

	public void HideCarView()
	{
		carShowWidget.carView.SetActive(false);
	}

	public void ShowOperateView()
	{
		carShowWidget.carView.SetActive(true);
		ResetFieldOfView4OperateView();
	}

	public void EnableView()
	{
	}

	public void DisableView()
	{
	}

	public void ResetFieldOfView4OperateView()
	{
	}
}
