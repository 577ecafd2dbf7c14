using UnityEngine;

public class SceneConstant
{
    public const string COMMON_SCENE = "CommonScene";

    public static bool isAwardRank;

    // the screen that was shown before the current one (-1: entered from outside the common scene)
    public static int SceneLast = -1;

    // the screen to open once the common scene has loaded: 0 levels, 1 garage, 2 exams, 3 award matches
    private static int sceneToShow;

    private static CommonController commonController;

    public static CommonController CommonController
    {
        get { return commonController; }
    }

    public static void ShowCommonScene(int sceneIndex)
    {
        sceneToShow = sceneIndex;
        SceneLast = -1;
        Application.LoadLevel(COMMON_SCENE);
    }

    // the common scene's CommonController calls this when the scene has loaded
    public static void OnCommonSceneLoaded(CommonController controller)
    {
        commonController = controller;
        ShowScene(sceneToShow);
    }

    public static void ReplaceScene(AbstractController current, int from, int to)
    {
        // the garage reads its entry when it is built: leaving it removes it, the other screens are kept
        if (from == 1)
        {
            current.Remove();
        }
        else
        {
            current.gameObject.SetActive(false);
        }
        SceneLast = from;
        ShowScene(to);
    }

    private static void ShowScene(int sceneIndex)
    {
        switch (sceneIndex)
        {
            case 0:
                isAwardRank = false;
                LevelController.Create(commonController);
                break;
            case 1:
                CarController.Create(commonController);
                break;
            case 2:
                isAwardRank = false;
                ExamController.Create(commonController);
                break;
            case 3:
                AwardRankController.Create(commonController);
                break;
        }
    }
}
