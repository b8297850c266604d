// Stand-in for the ShareBunch device share sheet: the shared text is printed.
using System;

public class ShareBunch
{
	static readonly ShareBunch instance = new ShareBunch();

	public static ShareBunch GetInstance()
	{
		return instance;
	}

	public void ShareText(string text)
	{
		Console.WriteLine("share: " + text);
	}
}
