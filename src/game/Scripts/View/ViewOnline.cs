using UnityEngine;

/// <summary>
/// 在线排行：关卡记录、考试记录、玩家技巧排名三个分页
/// </summary>
public class ViewOnline : AbstractController
{
	public enum TabEnum
	{
		Level,
		Exam,
		Skill,
	}

	public static int CurrentLevel;
	public static int CurrentExam = LevelInfoData.EXAM_FIRST_ID;

	public LabelButtonWidget btnLevel;
	public LabelButtonWidget btnExam;
	public LabelButtonWidget btnSkill;
	public LabelButtonWidget btnBack;
	public RaceDataProvider tableLevel;
	public RaceDataProvider tableExam;
	public SkillDataProvider tableSkill;

	private TableDataProvider[] tables;
	private bool[] tableLoaded;

	void Start()
	{
		PushView(this);
	}

	public void Init(TabEnum tab, int levelId, int examId)
	{
		tableLevel.levelId = LevelInfoData.datas[levelId].GID;
		tableExam.levelId = LevelInfoData.datas[examId].GID;
		tables = new TableDataProvider[] { tableLevel, tableExam, tableSkill };
		tableLoaded = new bool[tables.Length];

		btnLevel.SetDelegate(ShowLevel);
		btnExam.SetDelegate(ShowExam);
		btnSkill.SetDelegate(ShowSkill);
		btnBack.SetDelegate(Back);
		ShowTab(tab);
	}

	private void ShowLevel(GameObject go)
	{
		ShowTab(TabEnum.Level);
	}

	private void ShowExam(GameObject go)
	{
		ShowTab(TabEnum.Exam);
	}

	private void ShowSkill(GameObject go)
	{
		ShowTab(TabEnum.Skill);
	}

	public void ShowTab(TabEnum tab)
	{
		for (int i = 0; i < tables.Length; i++)
		{
			tables[i].gameObject.SetActive(i == (int)tab);
		}
		if (!tableLoaded[(int)tab])
		{
			tableLoaded[(int)tab] = true;
			tables[(int)tab].Init(this);
		}
	}

	public override void Back(GameObject button)
	{
		Remove();
	}

	public static void Show(AbstractController parentController, GameObject parent, ViewOnline.TabEnum tab, int levelId, int examId)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewOnline"));
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.GetComponent<ViewOnline>().Init(tab, levelId, examId);
	}
}
