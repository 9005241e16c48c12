/*
 * Nickname input field. On enable it shows the stored nickname, and on end of editing it checks
 * the text and sends a registration request. The stored nickname changes only after a Success
 * reply.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using JsonFx.Json;
using DefineType;
using MiniGame;

public class InputField_SetNickName : MonoBehaviour
{
	public void OnEnable()
	{
		this.GetComponent<InputField>().text = InstantDeviceID.Instance.GetNickName();
	}

	public void OnDisable()
	{

	}

	/// <summary>
	/// Text longer than 9 characters is cut to 9 before checking. It is rejected when empty, when
	/// any character is not an ASCII letter or digit, or when it equals the current nickname. A
	/// rejected entry puts the stored nickname back in the field. Example: abc_12 fails on the
	/// underscore.
	/// </summary>
	public void EndEdit()
	{
		string name = this.GetComponent<InputField>().text;
		bool isPossible = true;

		if( name.Length > 0)
		{
			if( name.Length > 9 )	name = name.Substring( 0, 9 );

			char[] c = name.ToCharArray();
			foreach(char e in c)
			{
				if( !CheckEnglishNumber( e.ToString() ) )
				{
					isPossible = false;
					break;
				}
			}
		}
		else
		{
			isPossible = false;
		}

		if( name.Equals( InstantDeviceID.Instance.GetNickName() ) )
		{
			isPossible = false;
		}

		if( isPossible )
		{
			this.GetComponent<InputField>().text = name;
			Protocol_RegistNickName.Request( Protocol_RegistNickName_Complete, name );
		}
		else
		{
			this.GetComponent<InputField>().text = InstantDeviceID.Instance.GetNickName();
		}
	}

	public void Protocol_RegistNickName_Complete( ResponseCode rCode, string rDataStr )
	{
		if( rCode == ResponseCode.Success )
		{
			RES_RegistNickName rData = JsonReader.Deserialize<RES_RegistNickName>( rDataStr );
			// Stores the field text only after the server reports success; EndEdit wrote the name,
			// cut to 9 characters, back to the field before the request.
			InstantDeviceID.Instance.SetNickName(this.GetComponent<InputField>().text);
		}
		else if( rCode == ResponseCode.Fail )
		{
		}
	}

	/// <summary>
	/// Called with one-character strings; returns true when the string contains an ASCII letter or
	/// digit.
	/// </summary>
	public bool CheckEnglishNumber( string letter )
	{
		bool possible = true;
		Regex regex_english = new Regex( "[a-zA-Z]" );
		bool isMatch_english = regex_english.IsMatch( letter );
		Regex regex_number = new Regex( "[0-9]" );
		bool isMatch_number = regex_number.IsMatch( letter );

		if( !isMatch_english && !isMatch_number )
		{
			possible = false;
		}
		return possible;
	}
}
