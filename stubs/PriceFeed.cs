// Stand-in for the client's price feed and the services that hand it on: replays the ticks of a
// CSV file (pair, venue, bid, bid volume, ask, ask volume) on a Windows Forms timer, over and over.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivalin.RN.Common.MrtData;
using Brivalin.RN.Common.Utils;

namespace Brivalin.RN.Common.Handler
{
    public class RNHandler : IRNHandler
    {
        public IMrtDataHandler IMrtDataHandler { get; set; }
    }

    public class CsvMrtDataHandler : IMrtDataHandler
    {
        private readonly Dictionary<string, List<ISubScribeMrtData>> subscribers = new Dictionary<string, List<ISubScribeMrtData>>();
        private readonly Dictionary<string, Dictionary<string, VenueQuote>> quotes = new Dictionary<string, Dictionary<string, VenueQuote>>();
        private string[][] ticks;
        private int next;
        private Timer timer;

        /// <summary>
        /// The tick file, relative to the program's folder.
        /// </summary>
        public string TickFile { get; set; }

        /// <summary>
        /// Milliseconds between two ticks.
        /// </summary>
        public int Interval { get; set; }

        /// <summary>
        /// Starts the replay on the calling (UI) thread; further calls start nothing more.
        /// </summary>
        public void Start()
        {
            if (timer != null) return;
            ticks = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TickFile))
                .Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(',')).ToArray();
            timer = new Timer { Interval = Math.Max(1, Interval) };
            timer.Tick += (s, e) => tick();
            timer.Start();
        }

        public void SubScribeMarDatas(List<string> topics, ISubScribeMrtData subscriber)
        {
            foreach (string topic in topics)
            {
                if (!subscribers.ContainsKey(topic)) subscribers[topic] = new List<ISubScribeMrtData>();
                subscribers[topic].Add(subscriber);
            }
        }

        public void UnSubScribeMarDatas(List<string> topics, ISubScribeMrtData subscriber)
        {
            foreach (string topic in topics)
            {
                if (subscribers.ContainsKey(topic)) subscribers[topic].Remove(subscriber);
            }
        }

        /// <summary>
        /// Keeps the line's quote as its venue's latest and hands the pair's subscribers the new price.
        /// </summary>
        private void tick()
        {
            if (ticks.Length == 0) return;
            string[] t = ticks[next];
            next = (next + 1) % ticks.Length;
            string pair = t[0].Trim();
            if (!quotes.ContainsKey(pair)) quotes[pair] = new Dictionary<string, VenueQuote>();
            quotes[pair][t[1].Trim()] = new VenueQuote { Venue = t[1].Trim(), Bid = number(t[2]), BidVolume = number(t[3]), Ask = number(t[4]), AskVolume = number(t[5]) };

            List<ISubScribeMrtData> list;
            if (!subscribers.TryGetValue(TopicUtils.getTopic("BRIVALIN", pair, "", "SPOT"), out list)) return;
            foreach (ISubScribeMrtData subscriber in list.ToList())
            {
                List<VenueQuote> venues = quotes[pair].Values.ToList();
                VenueQuote bid = venues.OrderByDescending(q => q.Bid).First();
                VenueQuote ask = venues.OrderBy(q => q.Ask).First();
                subscriber.OnNewPrice(new NewPrice { Bid = bid.Bid, BidVenue = bid.Venue, Ask = ask.Ask, AskVenue = ask.Venue, Quotes = venues });
            }
        }

        private static decimal number(string text)
        {
            return decimal.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
