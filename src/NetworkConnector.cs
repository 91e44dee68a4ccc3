/*
 * Base class that posts form data and hands the response back. postToServer appends the method
 * name to the base URL, splits the parameter string into key/value pairs with splitString and adds
 * them to a WWWForm. It then starts WaitForRequest, which yields until the request finishes and
 * calls NetWork.instance.PostCallBack with the method name. A NetWork instance must therefore
 * exist before any post.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

public class NetworkConnector : MonoBehaviour
{

    public NetworkConnector()
    {
    }

    public void postToServer(string methodName, string server, string parameter)
    {
        string url = server + methodName;

        ParaHolder paraHolder = splitString(parameter);

        WWWForm form = new WWWForm();
        form.AddField("Content-Type", "application/x-www-form-urlencoded");
        // Keys and values are paired by index, so the loop runs over the key count.
        for (int i = 0; i < paraHolder.paraKey.Count; i++)
        {
            form.AddField(paraHolder.paraKey[i], paraHolder.paraValue[i]);
        }

        WWW request = new WWW(url, form);
        StartCoroutine(WaitForRequest(request, methodName, NetWork.instance.PostCallBack));
    }

    public void postWithSFSObject(string server, ISFSObject obj)
    {
        string url = server;
    }

    System.Collections.IEnumerator WaitForRequest(WWW request, string methodName, Action<WWW, string> callBack)
    {
        yield return request; // wait for the download to complete

        callBack(request, methodName);
    }

    ParaHolder splitString(string text)
    {
        ParaHolder response = new ParaHolder();
        // The added & closes the last pair. Example: "a=1&b=" becomes "a=1&b=&", giving keys [a,
        // b] and values [1, ""]. The empty value is kept because the final & arrives while keys
        // outnumber values.
        text += "&";
        char[] chars = text.ToCharArray();
        string temp = string.Empty;
        foreach (char a in chars)
        {
            if ((a.ToString() != "&") && (a.ToString() != "=") && (a != chars[chars.Length - 1]))
            {
                temp += a.ToString();
            }
            else
            {
                // A key followed by an empty value still gets its (empty) value.
                if (!temp.Equals(string.Empty) || (a.ToString() == "&" && response.paraKey.Count > response.paraValue.Count))
                {
                    if (a.ToString().Equals("="))
                        response.paraKey.Add(temp);
                    else
                        response.paraValue.Add(temp);
                    temp = string.Empty;
                }
            }
        }

        return response;
    }

    private class ParaHolder
    {
        public List<string> paraKey = new List<string>();
        public List<string> paraValue = new List<string>();
    }
}
