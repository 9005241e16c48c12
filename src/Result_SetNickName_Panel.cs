/*
 * Collects a nickname and registers it with the server. Click_OK cuts the input to nine
 * characters, clears it if any character is not an ASCII letter or digit, and sends a non-empty
 * name through Protocol_RegistNickName. On a successful reply, the handler stores the name with
 * InstantDeviceID, clears the field, hides the panel and sets the "IsButton_NickName" PlayerPrefs
 * flag.
 */
using System;
using System.Text.RegularExpressions;
using MiniGame;
using UnityEngine;
using UnityEngine.UI;

public class Result_SetNickName_Panel : MonoBehaviour
{
    public InputField inputField_SetNickName;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Click_Cancel()
    {
        gameObject.SetActive(false);
    }

    public void Click_OK()
    {
        if (inputField_SetNickName.text.Length > 0)
        {
            if (inputField_SetNickName.text.Length > 9)
            {
                inputField_SetNickName.text = inputField_SetNickName.text.Substring(0, 9);
            }

            char[] CheckChar = inputField_SetNickName.text.ToCharArray();

            foreach (var letter in CheckChar)
            {
                // A single bad character empties the whole name. For example, "ab_c1" becomes
                // empty, and nothing is sent.
                if (!CheckEnglishNumber(letter.ToString()))
                {
                    inputField_SetNickName.text = string.Empty;

                    break;
                }
            }
        }

        if (inputField_SetNickName.text.Length > 0)
        {
            Protocol_RegistNickName.Request(Protocol_RegistNickName_Complete, inputField_SetNickName.text);
        }
    }

    public void Protocol_RegistNickName_Complete(DefineType.ResponseCode rCode, string rDataStr)
    {
        if (rCode == DefineType.ResponseCode.Success)
        {
            try
            {
                var resData = JsonFx.Json.JsonReader.Deserialize<RES_RegistNickName>(rDataStr);


                // The name is read from the field at reply time, so editing it before the reply
                // changes what is stored.
                Singleton<InstantDeviceID>.Instance.SetNickName(inputField_SetNickName.text);

                inputField_SetNickName.text = string.Empty;

                gameObject.SetActive(false);

                PlayerPrefs.SetInt("IsButton_NickName", 1);
            }
            catch (Exception ex)
            {
                Debug.Log("Exception = " + ex.ToString());
            }
        }
        else if (rCode == DefineType.ResponseCode.Fail)
        {

        }
    }

    public bool CheckEnglishNumber(string letter)
    {
        bool result = true;

        // The patterns match anywhere in the string, so a single character passes only if it is an
        // ASCII letter or digit, while a longer string passes if it contains any.
        Regex english = new Regex("[a-zA-Z]");
        bool chkLetter = english.IsMatch(letter);

        Regex number = new Regex("[0-9]");
        bool chkNumber = number.IsMatch(letter);

        if (!chkLetter && !chkNumber)
        {
            result = false;
        }

        return result;
    }
}
