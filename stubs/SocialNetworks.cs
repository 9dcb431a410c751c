// Stand-in for the phone's share sheet, not the sheet: it prints what would be shared.
public static class SocialNetworks {
	public static void ShareURL(string title, string url){ System.Console.WriteLine("Share: " + title + " " + url); }
}
