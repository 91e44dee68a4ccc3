using System;
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;
using Reign;

/// <summary>
/// Shop UI for store purchases, SMS payment, reward video and diamond-to-gold exchange. One
/// instance lives across scenes.
/// </summary>
public class MoneyShop : MonoBehaviour
{
    public static MoneyShop instance;

    /// <summary>
    /// Product IDs must match the store and the cases in buyAppCallback. Their order in appIDs
    /// gives the index that BuyItem passes to Buy: 0, 1, 2.
    /// </summary>
    const string item1 = "item_1dollar";
    const string item2 = "item_3dollar";
    const string item3 = "item_5dollar";

    [SerializeField]
    GameObject shop;

    [SerializeField]
    GameObject tabs;

    [SerializeField]
    GameObject contents;

    [SerializeField]
    Text goldText, diamondText;

    [SerializeField]
    Sprite tabOn, tabOff;

    public string cpName = string.Empty;
    public string smsCode = string.Empty;
    bool waiting;

    /// <summary>
    /// One slot per product in appIDs, filled by the index from GetAppIndexForAppID.
    /// </summary>
    string[] restoreInAppStatusText = new string[3];

    private string session = string.Empty;

    /// <summary>
    /// Kept between Exchange and ConfirmExchange because the dialog callback carries no amount.
    /// </summary>
    private int diamondAmount = 0, goldAmount;

    void Awake()
    {
        // A second copy destroys itself so only the first one receives purchase and server
        // callbacks.
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Bật bỏ SMS
    /// </summary>
    void SetEnable()
    {
        // Child 1 of tabs is shown only when AndroidBridge.YesOrNo is true. Otherwise child 0 is
        // selected, so a hidden tab is never left active.
        if (AndroidBridge.YesOrNo())
        {
            tabs.transform.GetChild(1).gameObject.SetActive(true);
            ChooseTab(tabs.transform.GetChild(1).gameObject);
        }
        else
        {
            tabs.transform.GetChild(1).gameObject.SetActive(false);
            ChooseTab(tabs.transform.GetChild(0).gameObject);
        }
    }

    public void OpenMoneyShop()
    {
		shop.SetActive (true);
		if (Singleton<Manager>.Instance.strLanguage == "vi") {
            // These lookups depend on the hierarchy names Exchange/Text and
            // Video/VideoButton/Text. Renaming those objects makes FindChild return null.
            tabs.transform.FindChild("Exchange").FindChild("Text").gameObject.GetComponent<Text>().text = "ĐỔI VÀNG";
            contents.transform.FindChild("Video").FindChild("VideoButton").FindChild("Text").gameObject.GetComponent<Text>().text = "XEM VIDEO";
		} else {
            tabs.transform.FindChild("Exchange").FindChild("Text").gameObject.GetComponent<Text>().text = "EXCHANGE";
            contents.transform.FindChild("Video").FindChild("VideoButton").FindChild("Text").gameObject.GetComponent<Text>().text = "WATCH VIDEO";
		}
        UpdateGoldDiamond();
    }

    public void CloseShop()
    {
        SoundManager.Instance.ButtonSound();
		shop.SetActive (false);
        // Posted so listeners can lift the pause that was in place while the shop was open.
        this.PostEvent(EventID.Game_Remove_Pause);
    }

    /// <summary>
    /// Hàm chọn tab mua hàng gồm có đổi vàng - sms - thẻ điện thoại
    /// </summary>
    /// <param name="tab"></param>
    public void ChooseTab(GameObject tab)
    {
        SoundManager.Instance.ButtonSound();
        // Every tab is reset to the off sprite first, so only the chosen one ends up on.
        foreach (Transform t in tabs.transform)
            t.GetComponent<Image>().sprite = tabOff;

        foreach (Transform p in contents.transform)
        {
            // Content panels are paired with tabs by GameObject name. The shown panel is also
            // moved to the first sibling position.
            if (p.gameObject.name == tab.name)
            {
                p.gameObject.SetActive(true);
                p.SetAsFirstSibling();
            }
            else
                p.gameObject.SetActive(false);
        }
        tab.GetComponent<Image>().sprite = tabOn;
    }

    #region Billing IAP
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Array order defines the product index used by Buy and by restoreInAppStatusText.
        InAppPurchaseID[] appIDs = new InAppPurchaseID[3]
        {
            new InAppPurchaseID(item1, 0.99M, "$", InAppPurchaseTypes.Consumable),
            new InAppPurchaseID(item2, 2.99M, "$", InAppPurchaseTypes.Consumable),
            new InAppPurchaseID(item3, 4.99M, "$", InAppPurchaseTypes.Consumable)
        };

        // All of the in-app purchase data needed to Init the InAppManager class
        InAppPurchaseDesc desc = new InAppPurchaseDesc();
        desc.Testing = false;

        desc.Android_InAppPurchaseAPI = InAppPurchaseAPIs.GooglePlay;
        desc.Android_GooglePlay_InAppIDs = appIDs;
        desc.Android_GooglePlay_Base64Key = "YOUR_GOOGLE_PLAY_BASE64_PUBLIC_KEY";

        // init the In-App Purchase Manager
        InAppPurchaseManager.Init(desc, createdCallback);
        // Runs right after Init is requested. ChooseTab plays a button sound, so
        // SoundManager.Instance must already exist here.
        SetEnable();
    }

    private void createdCallback(bool succeeded)
    {
        InAppPurchaseManager.MainInAppAPI.AwardInterruptedPurchases(awardInterruptedPurchases);
    }

    /// <summary>
    /// Hàm xử lí sự kiện sau khi mua thành công mà bên google story ko có thì dùng check lại xem đã mua trước đó ko
    /// </summary>
    /// <param name="inAppID"></param>
    /// <param name="succeeded"></param>
    private void awardInterruptedPurchases(string inAppID, bool succeeded)
    {
        // -1 means the ID is not in appIDs, and then nothing is recorded.
        int appIndex = InAppPurchaseManager.MainInAppAPI.GetAppIndexForAppID(inAppID);
        if (appIndex != -1)
        {
            restoreInAppStatusText[appIndex] = "Restore Status: " + inAppID + ": " + succeeded + " Index: " + appIndex;
        }
    }

    /// <summary>
    /// Hàm xử lý khi user có nhu cầu mua, truyền vào là index của sản phẩm
    /// </summary>
    /// <param name="index"></param>
    public void BuyItem(int index)
    {
        // The sound plays on every tap, but a new Buy starts only while no purchase is pending.
        SoundManager.Instance.Cash();
        if (!waiting)
        {
            waiting = true;
            InAppPurchaseManager.MainInAppAPI.Buy(index, buyAppCallback);
        }
    }

    /// <summary>
    /// Hàm callback sau khi mua sẽ trả về true hoặc false cho biết kết quả mua
    /// </summary>
    /// <param name="inAppID"></param>
    /// <param name="receipt"></param>
    /// <param name="googleSign"></param>
    /// <param name="succeeded"></param>
    private void buyAppCallback(string inAppID, string receipt, string googleSign, bool succeeded)
    {
        // Cleared first so a failed purchase also unblocks BuyItem.
        waiting = false;
        int appIndex = InAppPurchaseManager.MainInAppAPI.GetAppIndexForAppID(inAppID);

        Debug.Log("Success: " + succeeded);
        if (succeeded)
        {
            // Grants 200, 600 or 1000 diamonds depending on the product. An ID outside these three
            // grants nothing.
            switch (inAppID)
            {
                case item1:
                    Singleton<Manager>.Instance.PurchaseDiamond(200);
					SuccessNotify ("200");
                    break;

                case item2:
                    Singleton<Manager>.Instance.PurchaseDiamond(600);
					SuccessNotify ("600");
                    break;

                case item3://TẶNG 1000 KIM CƯƠNG
                    Singleton<Manager>.Instance.PurchaseDiamond(1000);
					SuccessNotify ("1000");
                    break;
            }
        }
        else
            Debug.Log("Buy fail");
    }
	 
    private void SuccessNotify(string amount){
		if (Singleton<Manager>.Instance.strLanguage == "vi") {
			MessageBox.instance.Show (string.Format ("Thanh toán thành công! Bạn nhận được {0} kim cương.", amount));
		} else {
			MessageBox.instance.Show (string.Format ("Payment successful! You got {0} diamonds.", amount));
		}
	}
    #endregion

    #region SMS

    /// <summary>
    /// Hàm click vào tab SMS
    /// </summary>
    /// <param name="amount"></param>
    public void ClickSMS(string amount)
    {
        // The operator name is lower-cased and matched by substring. If several names match, the
        // later check wins. If none matches, no request is sent.
        string providerName = AndroidBridge.OperatorName().ToLower();
        string opt = string.Empty;
        if (providerName.Contains("mobifone"))
            opt = "VMS";
        if (providerName.Contains("viettel"))
            opt = "VTT";
        if (providerName.Contains("vinaphone"))
            opt = "VNP";
        if (opt != string.Empty)
            NetWork.instance.Post("smssession", string.Format("gamecode=ALIEN&number={0}&opt={1}", amount, opt));
        else
            MessageBox.instance.Show("Không xác định được nhà mạng");
    }

    /// <summary>
    /// Hàm gửi sms mở tin nhắn cho user xác nhận
    /// </summary>
    public void SendSMS(string number, string body, string session)
    {
        // Invoked by name after 15 seconds, giving the user time to send the message. Renaming
        // ConfirmSMS breaks this call. The session stored below is the one that gets confirmed.
        Invoke("ConfirmSMS", 15);
        this.session = session;
        MessageBox.instance.ShowLoading();
        string url = String.Format("sms:{0}?body={1}", number, body);
        Application.OpenURL(url);
        MessageBox.instance.ShowLoading();
    }

    private void ConfirmSMS()
    {
        MessageBox.instance.HideLoading();
        // The confirm reply is handled in NetWork.PostCallBack, which calls SMSSuccess when
        // error_code is 0.
        NetWork.instance.Post("confirm", "gamecode=ALIEN&session=" + session);
    }

    /// <summary>
    /// Hàm sau khi gửi sms thành công thì sẽ xử lí cộng kim cương
    /// </summary>
    /// <param name="amount"></param>
    public void SMSSuccess(string amount)
    {
        session = string.Empty;
        // Maps the confirmed amount to diamonds at 10 per unit: "5" gives 50, "10" gives 100, "20"
        // gives 200. Any other string grants nothing.
        switch (amount)
        {
            case "5":
                Singleton<Manager>.Instance.PurchaseDiamond(50);
                break;
            case "10":
                Singleton<Manager>.Instance.PurchaseDiamond(100);
                break;
            case "20":
                Singleton<Manager>.Instance.PurchaseDiamond(200);
                break;
        }
    }
    #endregion

    #region diamond - video
    public void VideoButton()
    {
        AdsController.instance.ShowAdsVideo();
    }

    /// <summary>
    /// Hàm đổi tiền từ kim cương sang vàng
    /// </summary>
    /// <param name="amount"></param>
    public void Exchange(string amount)
    {
        // int.Parse throws if amount is not a whole number.
        diamondAmount = int.Parse(amount);
        //neu diamond cua user it hon so diamond can dung
        if (Singleton<Manager>.Instance.playerProfile.diamond < diamondAmount)
        {
			if (Singleton<Manager>.Instance.strLanguage == "vi")
				MessageBox.instance.Show ("Bạn không đủ kim cương !");
			else
				MessageBox.instance.Show("Not enough diamonds !");
            return;
        }
        // 1 diamond buys 100 gold, so 50 diamonds become 5000 gold. Above 21,474,836 diamonds the
        // product overflows int.
        goldAmount = diamondAmount * 100;

		if (Singleton<Manager>.Instance.strLanguage == "vi") {
			MessageBox.instance.Show (string.Empty, string.Format ("Xác nhận đổi {0} kim cương\nlấy {1} vàng ?", diamondAmount, goldAmount), MessageBoxType.OK_CANCEL, ConfirmExchange);
		} else {
			MessageBox.instance.Show(string.Empty, string.Format("DO YOU WANT TO EXCHANGE {0} DIAMONDS\nFOR {1} GOLD ?", diamondAmount, goldAmount), MessageBoxType.OK_CANCEL, ConfirmExchange);
		}
              
    }

    /// <summary>
    /// xác nhận đổi tiền
    /// </summary>
    /// <param name="result"></param>
    void ConfirmExchange(MessageBoxCallBack result)
    {
        if (result == MessageBoxCallBack.OK)
        {
            // Diamonds are spent before gold is added. Resetting both amounts means a repeated OK
            // spends and grants zero.
            Singleton<Manager>.Instance.UseDiamond(diamondAmount);
            Singleton<Manager>.Instance.PurchaseGold(goldAmount);
            diamondAmount = 0;
            goldAmount = 0;
        }
    }

    #endregion

    /// <summary>
    /// Reads both balances from the profile, so call this after any change to gold or diamonds.
    /// </summary>
    public void UpdateGoldDiamond()
    {
        goldText.text = Singleton<Manager>.Instance.playerProfile.NumberToString(Singleton<Manager>.Instance.playerProfile.gold);
        diamondText.text = Singleton<Manager>.Instance.playerProfile.NumberToString(Singleton<Manager>.Instance.playerProfile.diamond);
    }
}
