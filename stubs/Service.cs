// Stand-in for the platform's ad and payment services, on the "Main Camera" (outside this code):
// no ads are shown here, a rewarded video plays at once, and every payment is refused.
using UnityEngine;

public class Service : MonoBehaviour
{
	/// <summary>
	/// Only a test's own call may set this; then payments go through.
	/// </summary>
	public static bool Paid;

	public void CallShowAds ()
	{
		print ("CallShowAds");
	}

	public void CallUIType ()
	{
		print ("CallUIType");
	}

	public void CallVideo (int id)
	{
		print ("CallVideo " + id);
		Reward (id);
	}

	public void CallPay (int price, int id)
	{
		print ("CallPay " + price + " " + id + (Paid ? ": paid" : ": unpaid"));
		if (Paid)
		{
			Reward (id);
		}
	}

	/// <summary>
	/// Id 3 is more time.
	/// </summary>
	void Reward (int id)
	{
		if (id == 3)
		{
			TimeCounter.instance.AddTime ();
		}
	}
}
