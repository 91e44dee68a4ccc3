/*
 * Sends form posts to a payment server and routes the replies into the money shop's SMS flow. Post
 * passes a method name and query-style parameters to NetworkConnector, whose coroutine calls
 * PostCallBack with the same name. PostCallBack parses the JSON reply and, going by that name,
 * does one of two things. For smssession it starts the SMS send with the returned number, text and
 * session. For a confirm reply with error_code 0 it credits the purchase. The base URL comes from
 * an environment variable, with a built-in fallback.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

public class NetWork : NetworkConnector
{
    private static string server { get { return System.Environment.GetEnvironmentVariable("GAME_PAYMENT_SERVER") ?? "http://127.0.0.1:18080/webresources/"; } }

    public static NetWork instance;

    private string session = string.Empty;

    void Awake()
    {
        if (instance != null)
        {
            // Destroy(this) removes only this duplicate component, not its GameObject.
            Destroy(this);
            return;
        }
        DontDestroyOnLoad(this);
        instance = this;
    }

    public void Post(string methodName, string parameter)
    {
        postToServer(methodName, server, parameter);
    }

    public void PostSFSObject(ISFSObject obj)
    {
        postWithSFSObject(server, obj);
    }

    /// <summary>
    /// Hàm xử lý thông tin nhận được
    /// </summary>
    public void PostCallBack(WWW request, string methodName)
    {
        if (request.error != null)
        {
            Debug.Log(request.text);
        }
        else
        {
            string response = request.text;
            ISFSObject message = SFSObject.NewFromJsonData(response);
            Debug.Log(response);
            // error_code arrives as a string and is parsed to int, but only the confirm case looks
            // at it.
            int errorCode = int.Parse(message.GetUtfString("error_code"));
            switch (methodName)
            {
                case "smssession":
                    string smsContent = message.GetUtfString("message");
                    string smsNumber = message.GetUtfString("number");
                    // The session is kept here and also handed to MoneyShop, which later posts it
                    // back with confirm.
                    session = message.GetUtfString("session");
                    MoneyShop.instance.SendSMS(smsNumber, smsContent, session);
                    break;
                case "confirm":
                    if (errorCode == 0)
                    {
                        string number = message.GetUtfString("number");
                        MoneyShop.instance.SMSSuccess(number);
                    }
                    // The server's message is shown whether or not the confirm succeeded.
                    MessageBox.instance.Show(message.GetUtfString("message"));
                    break;
            }
        }
    }
    #region GetImage
    public void GetImage(string url, string methodName)
    {
        StartCoroutine(Image(url, methodName));
    }

    System.Collections.IEnumerator Image(string url, string methodName)
    {
        WWW request = new WWW(url);
        yield return request; // wait for the download to complete

        if (request.error == null)
        {
            Texture2D texture = request.texture;

            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            Debug.Log(request.error);
        }
    }
    #endregion
}
