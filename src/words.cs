using UnityEngine;

/// <summary>
/// Holds static UI text strings; records.Update copies seven of them into the record-name labels.
/// Since these are mutable statics, replacing one changes what any later reader displays.
/// </summary>
public class words {

	public static string maxHeight = "最大高度";
	public static string height = "高度";
	public static string distance = "距离";
	public static string maxSpeed = "最大速度";
	public static string averageSpeed = "平均速度";
	public static string sumDamage = "总和损伤";
	public static string maxDamage = "最大损伤";
	public static string time = "时间";
	public static string gameover= "游戏结束";
	public static string records = "记录";
	public static string clearRecords = "消除记录";
	public static string music = "音乐";
	public static string sound = "声音";
	public static string opt = "选项";
	public static string restart = "重新开始";
	public static string pause = "暂停";
	public static string resume = "继续";
	public static string exit = "退出";
	public static string tryagain = "再试一次";
	public static string gover = "你输了";
	public static string play = "开始播放";
}
