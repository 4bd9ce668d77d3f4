/*
 * Shows a random hint line in tipsText, picked once in Start and again whenever ChangeTips is
 * called.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TipsManager : MonoBehaviour {
    public Text tipsText;
    List<string>tipsList;
	// Use this for initialization
	void Start () {
        tipsList = new List<string>();
        tipsList.Add("やつに触れるな...");
        tipsList.Add("やつを見すぎるな...");
        tipsList.Add("一つしか持てない...");
        tipsList.Add("赤い電話ボックス...");
        tipsList.Add("5個だ...");
        tipsList.Add("音に注意しろ...");
        tipsList.Add("振り返るんだ...");
        tipsList.Add("シフトキー...");
        tipsList.Add("あれは、動物の肉だ...");
        tipsList.Add("2階だ...運べ...");
        tipsList.Add("1階は3個だ...");
        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // Count minus one.
        tipsText.text = tipsList[Random.Range(0, tipsList.Count)];
    }
	
	/// <summary>
	/// Relies on Start having filled tipsList first.
	/// </summary>
	public void ChangeTips () {
        tipsText.text = tipsList[Random.Range(0, tipsList.Count)];
    }
}
