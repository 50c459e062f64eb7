// Stand-in for the store's billing service (in-app purchases): every purchase is answered unpaid,
// unless a test has set AnswersPaid.
using System;
using UnityEngine;

public static class Store
{
	// Only tests set this; nothing in the game, the start or a setting does.
	public static bool AnswersPaid { get; set; }

	// Answers (package, paid, purchase data, signature).
	public static void Purchase(string package, Action<string, bool, string, string> answer)
	{
		Debug.Log("store: " + package + (AnswersPaid ? " paid" : " unpaid"));
		answer(package, AnswersPaid, AnswersPaid ? "receipt:" + package : "", "");
	}
}
