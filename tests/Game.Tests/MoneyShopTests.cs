/*
 * Tests the money shop, opened from the equip scene or a mission, through TestGame commands and by
 * reading Text components found with EngineHost.Find. The nested Env class sets a process
 * environment variable, which the game reads as a device setting, and puts the old value back on
 * Dispose, so tests wrap it in using. Payment builds on Env: it starts a PaymentServer on a free
 * loopback port, points GAME_PAYMENT_SERVER at it and enables SMS with a chosen operator.
 * SmsPaidGivesDiamonds reads the session id from the printed request and calls Server.Pay with it
 * before the game's check after about 15 s.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Reign;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // J23 money shop: tabs and labels, exchange, in-app purchase (billing stand-in), SMS payment against the payment
    // stand-in started here, video.
    public class MoneyShopTests
    {
        /// <summary>
        /// Command prefixes ending in a newline so they join further commands: Open reaches the
        /// shop through the equip scene's Cash button and Iap selects the IAP tab.
        /// </summary>
        const string Shop = "MoneyShop/Shop/", Open = "scene UIEquip\nclick Canvas/Cash\n", Iap = "click " + Shop + "Tabs/IAP\n";

        // The payment stand-in on a free local port, NetWork pointed at it and a device that sends SMS through the
        // given operator, until disposed.
        sealed class Payment : IDisposable
        {
            public readonly PaymentServer Server;
            readonly Env[] settings;

            public Payment(string operatorName)
            {
                // Binding port 0 lets the OS choose a free port; the listener stops at once so
                // PaymentServer.Start can bind that same number.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                // The URL must carry the same port the server listens on, and the settings exist
                // before each test's TestGame, so the game sees them from its start.
                settings = new[] { new Env("GAME_SMS_ENABLED", "1"), new Env("GAME_OPERATOR", operatorName),
                    new Env("GAME_PAYMENT_SERVER", "http://127.0.0.1:" + port + "/webresources/") };
                Server = PaymentServer.Start(port);
            }

            public void Dispose()
            {
                // The server stops first and the variables are restored after, the reverse of
                // construction order.
                Server.Stop();
                foreach (Env e in settings) e.Dispose();
            }
        }

        // Sets an environment variable (the device settings) until disposed.
        sealed class Env : IDisposable
        {
            readonly string name, old;

            public Env(string name, string value)
            {
                this.name = name;
                // The old value is null when the variable was unset; setting null back removes the
                // variable, so Dispose returns the process to its prior state.
                old = Environment.GetEnvironmentVariable(name);
                Environment.SetEnvironmentVariable(name, value);
            }

            public void Dispose() { Environment.SetEnvironmentVariable(name, old); }
        }

        static string Text(string path) { return EngineHost.Find(path).GetComponent<Text>().text; }

        static string Message() { return Text("MessageBox/Dialog/Message"); }

        [Fact]
        public void ShopOpensWithLabelsSwitchesTabsAndCloses()
        {
            using var en = new TestGame("en");
            string s = en.Do(Open + Iap + "show MoneyShop");
            Assert.Contains("Gold \"5,000\"", s);
            Assert.Contains("Diamond \"100\"", s);
            Assert.Contains("IAP [UI/tabOn]", s);
            Assert.Contains("Item5", s);
            Assert.Equal("EXCHANGE", Text(Shop + "Tabs/Exchange/Text"));

            // Switching to Video replaces the IAP items under Contents and moves the tabOn sprite
            // to the Video tab.
            s = en.Do("click " + Shop + "Tabs/Video\nshow " + Shop + "Contents");
            Assert.Contains("VideoButton", s);
            Assert.DoesNotContain("Item5", s);
            Assert.Contains("Video [UI/tabOn]", en.Show(Shop + "Tabs"));
            Assert.Equal("WATCH VIDEO", Text(Shop + "Contents/Video/VideoButton/Text"));

            en.Do("click " + Shop + "Close");
            Assert.False(EngineHost.Find("MoneyShop/Shop").activeSelf);

            // In a mission the shop pauses the game; closing it resumes.
            en.Do("scene Map1\nclick Canvas/ButtonCash");
            Assert.True(EngineHost.Find("MoneyShop/Shop").activeSelf);
            Assert.Equal(0f, Time.timeScale);
            en.Do("click " + Shop + "Close");
            Assert.False(EngineHost.Find("MoneyShop/Shop").activeSelf);
            Assert.Equal(1f, Time.timeScale);

            // A second TestGame resets EngineHost and starts the game again in Vietnamese, so the
            // labels are read from that new start.
            using var vi = new TestGame("vi");
            vi.Do(Open);
            Assert.Equal("ĐỔI VÀNG", Text(Shop + "Tabs/Exchange/Text"));
            Assert.Equal("XEM VIDEO", Text(Shop + "Contents/Video/VideoButton/Text"));
        }

        [Fact]
        public void SmsTabIsHiddenWhenTheDeviceCannotSend()
        {
            // The variable is set before TestGame so the game already sees sending disabled when
            // it starts; the IAP tab is then the one selected on open.
            using var sms = new Env("GAME_SMS_ENABLED", "0");
            using var g = new TestGame("en");
            string s = g.Do(Open + "show MoneyShop");
            Assert.DoesNotContain("SMS", s);
            Assert.Contains("IAP [UI/tabOn]", s);
        }

        [Fact]
        public void ExchangeAsksThenTurnsDiamondsIntoGoldOrRefusesWhenShort()
        {
            using var g = new TestGame("en");
            string button = "click " + Shop + "Contents/Exchange/Diamond";
            g.Do(Open + "click " + Shop + "Tabs/Exchange\n" + button + "10");
            // Ten diamonds buy 1000 gold, 100 gold each; Cancel leaves the fresh 5000 gold and 100
            // diamonds untouched.
            Assert.Equal("DO YOU WANT TO EXCHANGE 10 DIAMONDS\nFOR 1000 GOLD ?", Message());
            Assert.Contains("gold: 5000  diamonds: 100", g.Do("click MessageBox/Dialog/Cancel\nshow MessageBox"));

            // Ok applies the exchange: 5000 + 1000 = 6000 gold and 100 - 10 = 90 diamonds.
            Assert.Contains("gold: 6000  diamonds: 90", g.Do(button + "10\nclick MessageBox/Dialog/Ok\nshow MessageBox"));

            // Asking for 100 with only 90 left shows a notice without a Cancel button and changes
            // neither amount.
            string s = g.Do(button + "100\nshow MessageBox");
            Assert.Equal("Not enough diamonds !", Message());
            Assert.DoesNotContain("Cancel", s);
            Assert.Contains("gold: 6000  diamonds: 90", s);
        }

        [Fact]
        public void PurchaseUnpaidGivesNothing()
        {
            using var g = new TestGame("en");
            // With TestPaid off, the billing request prints as unpaid and the game reports a
            // failure without opening the message dialog.
            string s = g.Do(Open + Iap + "click " + Shop + "Contents/IAP/Item1\nshow MessageBox");
            Assert.Contains("billing: buy item_1dollar unpaid", s);
            Assert.Contains("Buy fail", s);
            Assert.DoesNotContain("Dialog", s);
            Assert.Contains("diamonds: 100", s);
        }

        [Fact]
        public void PurchasePaidGivesDiamondsAndSaysSo()
        {
            using var g = new TestGame("en");
            g.Do(Open + Iap);
            // TestPaid is static, so the finally block clears it to keep later tests on the unpaid
            // path.
            InAppPurchaseManager.TestPaid = true;
            try
            {
                int diamonds = 100;
                // Each item adds its amount to the running total: 100 + 200 = 300, then 900, then
                // 1900.
                foreach (var (item, amount) in new[] { ("Item1", 200), ("Item3", 600), ("Item5", 1000) })
                {
                    g.Do("click " + Shop + "Contents/IAP/" + item);
                    diamonds += amount;
                    Assert.Equal(diamonds, g.Profile.diamond);
                    Assert.Equal("Payment successful! You got " + amount + " diamonds.", Message());
                }
            }
            finally
            {
                InAppPurchaseManager.TestPaid = false;
            }
        }

        [Fact]
        public void SmsUnpaidShowsTheServersAnswer()
        {
            // The operator given here is not one the game accepts, so the first tap shows the
            // operator message and opens no SMS url.
            using var payment = new Payment("Other");
            using var g = new TestGame("en");
            string s = g.Do(Open + "show MoneyShop\nclick " + Shop + "Contents/SMS/Sms5");
            Assert.Contains("SMS [UI/tabOn]", s);
            Assert.Contains("Sms20", s);
            Assert.Equal("Không xác định được nhà mạng", Message());
            Assert.DoesNotContain("open url", s);

            // Changing the variable mid-test takes effect because the game reads the operator
            // again on the next tap.
            Environment.SetEnvironmentVariable("GAME_OPERATOR", "Viettel");
            // The tap opens an sms url with the short number and a body ending in S and digits,
            // then shows Loading, which is still up at 14.9 s.
            s = g.Do("click " + Shop + "Contents/SMS/Sms5\nwait 14.9\nshow MessageBox");
            Assert.Matches("open url: sms:8755\\?body=ALIEN VTT 5 S\\d+", s);
            Assert.Contains("Loading", s);
            // By 15.1 s the game has asked the server, which answers error_code 1 for an unpaid
            // session, so Loading closes, the not-received message shows and diamonds stay at 100.
            s = g.Do("wait 0.2\nshow MessageBox");
            Assert.DoesNotContain("Loading", s);
            Assert.Contains("\"error_code\":\"1\"", s);
            Assert.Equal("Payment not received.", Message());
            Assert.Equal(100, g.Profile.diamond);
        }

        [Fact]
        public void SmsPaidGivesDiamonds()
        {
            using var payment = new Payment("Mobifone");
            using var g = new TestGame("en");
            g.Do(Open);
            int diamonds = 100;
            foreach (var (amount, got) in new[] { ("5", 50), ("10", 100), ("20", 200) })
            {
                string s = g.Do("click " + Shop + "Contents/SMS/Sms" + amount);
                // The session id comes from the JSON the game printed when it contacted the
                // server; marking it paid before the 15 s check lets that check succeed.
                payment.Server.Pay(Regex.Match(s, "\"session\":\"([^\"]+)\"").Groups[1].Value);
                // Each pack gives ten diamonds per unit of its amount: 5 gives 50, 10 gives 100
                // and 20 gives 200.
                g.Do("wait 15.1");
                diamonds += got;
                Assert.Equal(diamonds, g.Profile.diamond);
                Assert.Equal("Payment received.", Message());
            }
        }

        [Fact]
        public void VideoButtonAsksForAnAdAndGivesNothing()
        {
            using var g = new TestGame("en");
            // The video button only prints an ad request; gold and diamonds stay at their starting
            // values.
            string s = g.Do(Open + "click " + Shop + "Tabs/Video\nclick " + Shop + "Contents/Video/VideoButton\nshow MessageBox");
            Assert.Contains("ads: show video", s);
            Assert.Contains("gold: 5000  diamonds: 100", s);
        }
    }
}
