// Stand-in for the store's billing: a purchase answers unpaid; only a test's own call may make it answer paid.
public static class Store
{
	static bool answerPaid;

	public static void AnswerPaidForTest(bool paid)
	{
		answerPaid = paid;
	}

	public static bool Purchase(string product)
	{
		UnityEngine.Debug.Log("Store: " + product + (answerPaid ? " paid" : " not paid"));
		return answerPaid;
	}
}
