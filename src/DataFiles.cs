using System;
using UnityEngine;


/// <summary>
/// TaneData種マスターデータ
/// </summary>
[System.Serializable]
public class TaneData
{
    public int tane_number;         //種番号
    public string tane_name;        //種名前
    public int tane_point;          //ランク
    public int tane_type;           //タイプ
    public int tane_grade;          //値格
    public int tane_cost;           //種の費用
    public string tane_txt01;       //特徴
    public string tane_txt02;       //効率タイプ
    /// <summary>
    /// JsonUtility writes public fields anyway; SerializeField keeps num in saved JSON even if it
    /// is later made non-public.
    /// </summary>
    [SerializeField]public int num;               //入手数
}

/// <summary>
/// TipsData
/// </summary>
public class TipsData
{
    public int tips_number;         //番号
    public string tips_txt;         //文言
}
/// <summary>
/// WaterData
/// </summary>
public class WaterData
{
    public int water_number;         //番号
    public string water_name;         //文言
    public int water_effect;         //効果
    public int water_cost;         //費用
}
/// <summary>
/// saibai_flowertypeData
/// </summary>
public class saibai_flowertypeData
{
    public int saibai_tane01;           //種01
    public int saibai_tane02;           //種02
    public int saibai_flowerlist01;     //種から排出する花01
    /// <summary>
    /// Each rate belongs to the flower id with the same suffix, so 01 pairs with 01, 02 with 02 and
    /// 03 with 03.
    /// </summary>
    public float saibai_flowerlistrate01;   //花生成確率01
    public int saibai_flowerlist02;     //種から排出する花02
    public float saibai_flowerlistrate02;   //花生成確率02
    public int saibai_flowerlist03;     //種から排出する花03
    public float saibai_flowerlistrate03;   //花生成確率03
}
