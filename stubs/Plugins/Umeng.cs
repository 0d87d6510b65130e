// Stand-in for the Umeng analytics SDK (namespace Umeng): there is no analytics service here, so
// each call only writes itself to the console.
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            System.Console.WriteLine("Umeng.Analytics.StartWithAppKeyAndChannelId(" + appKey + ", " + channelId + ")");
        }

        public static void SetLogEnabled(bool value)
        {
            System.Console.WriteLine("Umeng.Analytics.SetLogEnabled(" + value + ")");
        }
    }

    public class GA : Analytics
    {
        /// <summary>Where a payment was made: the three mobile carriers' billing.</summary>
        public enum PaySource
        {
            移动,
            联通,
            电信,
        }

        /// <summary>Records a payment of cash for amount items of name item at price each.</summary>
        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            System.Console.WriteLine("Umeng.GA.Pay(" + cash + ", " + source + ", " + item + ", " + amount + ", " + price + ")");
        }
    }
}
