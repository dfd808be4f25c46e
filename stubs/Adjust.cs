/*
 * Stand-in for the Adjust SDK (not the analytics service): it keeps every tracked event in order
 * and writes a line for each, instead of sending it.
 */
using System;
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public readonly string eventToken;
        public double? revenue;
        public string currency;

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }

        public void setRevenue(double amount, string currency)
        {
            this.revenue = amount;
            this.currency = currency;
        }
    }

    public static class Adjust
    {
        public static List<AdjustEvent> trackedEvents = new List<AdjustEvent>();

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            trackedEvents.Add(adjustEvent);
            Console.WriteLine("Adjust: " + adjustEvent.eventToken + (adjustEvent.revenue == null ? "" : " " + adjustEvent.revenue + " " + adjustEvent.currency));
        }
    }
}
