/*
 * Runs the exam screen. Create builds or reuses one instance, and Init hides the car view and
 * fills ExamView. Start runs after Create's Init and hands the view the controller pair that Init
 * has already set.
 */
using UnityEngine;

public class ExamController : AbstractController
{
	private ExamView examView;

	private CommonController commonController;

	private static ExamController instance;

	private void Awake()
	{
		examView = GetComponent<ExamView>();
		examView.delShowCarSelect = ShowCarSelect;
		examView.delBack = Back;
	}

	void Start()
	{
		PushView(this);
		examView.SetNeededController(this, commonController);
	}

	private void ShowCarSelect(GameObject button)
	{
		CarController.entry = (int)CarController.EntryEnum.exam;
		CarView.entry = (int)CarView.EntryEnum.normal;

		// Going from 2 to 1 hides this screen instead of destroying it, and SceneLast becomes 2.
		SceneConstant.ReplaceScene(this, 2, 1);
	}

	public void Init(CommonController controller)
	{
		commonController = controller;
		if (commonController)
		{
			commonController.HideCarView();
		}
		examView.Init(this, commonController);
	}

	public override void Back(GameObject button)
	{
		// Back first closes an open shop panel. A panel counts as open when its anchor sits at its
		// shown offset. Only when both panels are closed does Back leave for the main scene.
		if (examView.titleBar.panelN2OShop.positionOffSetIn == examView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset
			|| examView.titleBar.panelCoinShop.positionOffSetIn == examView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset)
		{
			examView.titleBar.HideAllPanels();
		}
		else
		{
			Application.LoadLevel("MainScene");
		}
	}

	public static void Create(CommonController commonController)
	{
		if (instance == null)
		{
			GameObject temp = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewExam"));
			instance = temp.GetComponent<ExamController>();
		}
		instance.gameObject.SetActive(true);
		instance.Init(commonController);
	}
}
