using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public enum MessageBoxCallBack
{
    OK,
    CANCEL
}
/// <summary>
/// OK exists here and in MessageBoxCallBack, so the type name tells a button layout from a returned
/// choice.
/// </summary>
public enum MessageBoxType
{
    OK_CANCEL,
    OK,
    NONE
}

/// <summary>
/// The dialog kept across scenes: a title, a message and OK / Cancel buttons that close it and
/// report the choice to the callback, plus a loading indicator. It uses no waits, so it works
/// while Time.timeScale is 0.
/// </summary>
public class MessageBox : MonoBehaviour
{
    public static MessageBox instance;

    [SerializeField]
    GameObject dialog;
    [SerializeField]
    Text txtTitle, txtMessage;
    [SerializeField]
    Button btnOk, btnCancel;
    [SerializeField]
    Text txtOk, txtCancel;
    [SerializeField]
    GameObject loading;

    Action<MessageBoxCallBack> callback;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        btnOk.onClick.AddListener(() => Close(MessageBoxCallBack.OK));
        btnCancel.onClick.AddListener(() => Close(MessageBoxCallBack.CANCEL));
    }

    public void Show(string message)
    {
        Show(string.Empty, message, MessageBoxType.OK, null);
    }

    /// <summary>
    /// OK shows only the OK button, NONE no button at all.
    /// </summary>
    public void Show(string title, string message, MessageBoxType type, Action<MessageBoxCallBack> callback,
        string okLabel = "OK", string cancelLabel = "CANCEL")
    {
        txtTitle.text = title;
        txtMessage.text = message;
        txtOk.text = okLabel;
        txtCancel.text = cancelLabel;
        btnOk.gameObject.SetActive(type != MessageBoxType.NONE);
        btnCancel.gameObject.SetActive(type == MessageBoxType.OK_CANCEL);
        this.callback = callback;
        dialog.SetActive(true);
    }

    /// <summary>
    /// The callback is cleared before it runs, so it may open a new box.
    /// </summary>
    void Close(MessageBoxCallBack result)
    {
        dialog.SetActive(false);
        Action<MessageBoxCallBack> cb = callback;
        callback = null;
        if (cb != null) cb(result);
    }

    public void ShowLoading()
    {
        loading.SetActive(true);
    }

    public void HideLoading()
    {
        loading.SetActive(false);
    }
}
