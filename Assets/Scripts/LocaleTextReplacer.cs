/*
 * Translates the text of a Unity UI Text component once when its GameObject wakes. The text's
 * current content is used as the lookup key, and the key and value fields are passed as one
 * placeholder substitution. The result is wrapped in the prefix and suffix, and then a case style
 * is applied to the whole string.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class LocaleTextReplacer : MonoBehaviour {
	
	private bool parsed = false;
	
	public enum TextFormat
    {
        // normal
        Normal, 
        // ALL IN UPPPER CASE
        UpperCase,
        // all in lower case
        LowerCase,
        // Capitalize All Words
        Capitalize,
        // Make Upper case first
        UpperCaseFirst
    }
    
    public TextFormat format;
    
	public string prefix = string.Empty;
	public string sufix = string.Empty;
	public string key = string.Empty;
	public string value = string.Empty;
	
	void Awake(){
	
		if(parsed){
			return;
		}
		parsed = true;
		ReplaceLiteral();
	}
	
	void ReplaceLiteral()
	{
		Text text = gameObject.GetComponent<Text>();
		if(text != null){
		    if(key == null){
		        key = text.text;
		    }
		    if(value == null){
		        value = text.text;
		    }
		    // Casing is applied after prefix and suffix are added, so they are recased as well.
		    text.text = prefix + LocaleManager.getLiteral(text.text,key,value) + sufix;

            switch (format)
            {
                case TextFormat.UpperCase:
                    text.text = text.text.ToUpperInvariant();
                    break;

                case TextFormat.LowerCase:
                    text.text = text.text.ToLowerInvariant();
                    break;

                case TextFormat.Capitalize:
                    // ToTitleCase leaves words that are entirely uppercase unchanged, so the text
                    // is lowercased first.
                    text.text = text.text.ToLowerInvariant();
                    text.text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.text);
                    break;

                case TextFormat.UpperCaseFirst:
                    if (text.text.Length > 0)
                    {
                        text.text = text.text.ToLowerInvariant();
                        string first_letter = text.text.Substring(0, 1).ToUpperInvariant();
                        text.text = first_letter + text.text.Substring(1);
                    }
                    break;

                default:

                    break;
            }
        }
	}
	
	/// <summary>
	/// Builds the scene hierarchy path by climbing parents, for example "/Canvas/Panel/Label".
	/// </summary>
	public static string GetGameObjectPath(GameObject obj)
	{
		string path = "/" + obj.name;
		while (obj.transform.parent != null)
		{
			obj = obj.transform.parent.gameObject;
			path = "/" + obj.name + path;
		}
		return path;
	}
}
