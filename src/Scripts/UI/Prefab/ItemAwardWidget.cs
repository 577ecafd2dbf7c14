/*
 * Builds one reward row under a parent, stacking rows 30 units apart by index. Each row is
 * configured by destroying the prefab parts it does not need. Create passes a medal count, a
 * condition text and a treasure count. Create4Break passes -1 for the counts, so its row always
 * takes the not-met branch. Because ShowInfo destroys child objects, each row can be configured
 * only once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemAwardWidget : AbstractWidget
{
    //奖杯数组
    public List<GameObject> medalList;
    //奖杯
    public GameObject imgRecord;
    //条件
    public UILabel labelCondition;
    //奖励图片
    public UISprite imgAward;
    //on后获得的猫币数
    public UILabel labelAward;
    //奖杯
    public GameObject imgTreasure;
    //乘法
    public UILabel labelTreasure;

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }
    /**
     * 显示
     */
    public void ShowInfo(int countMedal, string conditionShow, int award,  int countTreasure)
    {
        labelAward.text = award.ToString();
        //如果迭代中达到条件
        if (countMedal > 0)
        {
            // Keeps the last countMedal medals by destroying the ones before them. Example: with 3
            // medals and countMedal = 1, indices 0 and 1 are destroyed and index 2 stays. A count
            // at or above the list size destroys none.
            UnityEngine.Object.Destroy(imgRecord);
            for (int i = 0; i < medalList.Count - countMedal; i++)
            {
                UnityEngine.Object.Destroy(medalList[i]);
            }
            //设置条件
            labelCondition.text = conditionShow;
            labelTreasure.text = "x" + countTreasure;
        }
        else//没有达到条件
        {
            // In this branch conditionShow is never read, which is why Create4Break can pass null.
            // The prefab's own condition text stays, tinted red.
            foreach (GameObject obj in medalList)
            {
                UnityEngine.Object.Destroy(obj);
            }
            labelCondition.color = new Color(1, 0, 0);
            UnityEngine.Object.Destroy(imgTreasure);
            UnityEngine.Object.Destroy(labelTreasure.gameObject);
        }
    }

    /**
   * 生成UI 
   */
    public static void Create(GameObject parent, int index, int countMedal, string conditionShow, int award,  int countTreasure)
    {
        GameObject itemAward = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemAward"));
        itemAward.transform.parent = parent.transform;
        // Rows go downward by index: index 2 sits at y = -60.
        itemAward.transform.localPosition = new Vector3(0, -30 * index, 0);
        itemAward.transform.localScale = parent.transform.localScale;
        itemAward.transform.localEulerAngles = parent.transform.localEulerAngles;
        //调用UI
        itemAward.GetComponent<ItemAwardWidget>().ShowInfo(countMedal, conditionShow, award,countTreasure);
    }

    /**
     * 生成UI用于突破（不需要三杯）
     */
    public static void Create4Break(GameObject parent, int index, int award)
    {
        GameObject itemAward = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemAward"));
        itemAward.transform.parent = parent.transform;
        itemAward.transform.localPosition = new Vector3(0, -30 * index, 0);
        itemAward.transform.localScale = parent.transform.localScale;
        itemAward.transform.localEulerAngles = parent.transform.localEulerAngles;
        //调用UI
        itemAward.GetComponent<ItemAwardWidget>().ShowInfo(-1,null, award, -1);
    }

    public static void Create(GameObject parent, LevelInfo info)
    {
    }
}
