// Stand-in for the share service's FacebookHandler, which is not rebuilt: it only prints what was asked.
using System;

public class FacebookHandler
{
    public static readonly FacebookHandler Instance = new FacebookHandler();

    public void Share(bool withLink) => Console.WriteLine("FacebookHandler: Share " + withLink);
}
