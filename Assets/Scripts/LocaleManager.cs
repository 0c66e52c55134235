/*
 * Loads translated strings from tab-separated tables and formats numbers, money, times and dates
 * with the loaded language's separators. A built-in table is loaded from Resources, and a language
 * missing from it is read from a mod folder file and overlaid on English. loadCurrentLocale runs
 * once, picks the saved or system language, and then reads the thousands and decimal separators
 * and the symbolic flag from the table. getLiteral and existsLiteral trigger that load lazily. The
 * number formatters read the separator fields, so output depends on whether the load has run.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class LocaleManager {

	/// <summary>
	/// Base language: mod files are overlaid on it, and it is the fallback when a custom file
	/// cannot be used.
	/// </summary>
	private const string default_locale = "en";	

	/// <summary>
	/// Current key to text table, filled by loadTSVLocale; stays null until a load succeeds.
	/// </summary>
	private static Dictionary<string, string> locale;

	/// <summary>
	/// Inserted between groups of three integer digits by every formatNumber overload; replaced by
	/// the table's "Thousands_separator" once a locale loads.
	/// </summary>
	private static string mile_separator = ",";
	private static string decimal_separator = ".";
	/// <summary>
	/// True only when the table's "Symbolic_language" value is exactly "Y".
	/// </summary>
	public static bool isSimbolic = false;
	public static string currentLanguage=string.Empty;
	/// <summary>
	/// Run-once guard for loadCurrentLocale, set before loading so getLiteral calls made during the
	/// load cannot re-enter it.
	/// </summary>
	public static bool localLanguageLoaded = false;
	public static bool isTestMode = false;
	/// <summary>
	/// Set only when a table load succeeds; while false, getLiteral and existsLiteral ask
	/// loadCurrentLocale to load.
	/// </summary>
	private static bool isInitialized = false;

	public static Dictionary< string, string> available_languages = new Dictionary<string, string>(){ 
	    {default_locale,"English"},
	    {"es","Español"}
	};

	/// <summary>
	/// Language code to display name for each .txt file found in the mod locales folder, rebuilt by
	/// loadCurrentLocale.
	/// </summary>
	public static Dictionary<string, string> temp_languages;

	// Date System
	private static System.DateTime default_stating_date = System.DateTime.Parse("1/1/2005");
	/// <summary>
	/// Lookup keys for month names, indexed by month minus one in formatDate, and translated
	/// through getLiteral.
	/// </summary>
	public static string[] months = {"ENERO","FEBRERO","MARZO","ABRIL","MAYO","JUNIO","JULIO","AGOSTO","SEPTIEMBRE","OCTUBRE","NOVIEMBRE","DICIEMBRE"};

	public LocaleManager()
	{
		
	}

	private static string getCustomLocalesPath()
	{
		return SqliteDatabase.getModsPath()+"/locales/";
	}
    
    /// <summary>
    /// Runs once. With no saved "LANGUAGE" preference, it maps the system language to "es" or
    /// English and stores the language that loaded. It then takes the separators and symbolic flag
    /// from the loaded table, keeping the defaults if the table is empty.
    /// </summary>
    public static void loadCurrentLocale()
    {
        if(localLanguageLoaded == true){
            return;
        }
        localLanguageLoaded = true;
	    
	    // list local available languages
	    temp_languages = new Dictionary<string, string>();
	    
	    if(Directory.Exists(getCustomLocalesPath()) == true){
    	    DirectoryInfo dir=new DirectoryInfo(getCustomLocalesPath());
    	    FileInfo[] info=dir.GetFiles();
    	    foreach(FileInfo f in info)
    	    {
    	        if(f.Name.EndsWith(".txt")){
        	        // Display name comes from the file's "Language_name" row, or null if there is
        	        // none.
        	        string lang_name = loadTSVLocaleHeader(f.FullName);
        	        // Code is the file name up to its first dot, so "fr.txt" gives "fr"; Add
        	        // throws if two files give the same code.
        	        string lang_code = f.Name.Split(".".ToCharArray())[0];
    	            temp_languages.Add(lang_code,lang_name);
    	        }
    	    }
	    }
	    
        string lang = PlayerPrefs.GetString("LANGUAGE",string.Empty);
        if(lang == string.Empty){
            mile_separator = " ";
            decimal_separator = ".";
            isSimbolic = false;
            if(Application.systemLanguage == SystemLanguage.English){
                loadLocale(LocaleManager.default_locale);
            } else if(Application.systemLanguage == SystemLanguage.Spanish 
                || Application.systemLanguage == SystemLanguage.Catalan 
                || Application.systemLanguage == SystemLanguage.Basque){
                loadLocale("es");
            } else {
                loadLocale(LocaleManager.default_locale);
            }
            if(LocaleManager.locale != null
                && LocaleManager.locale.Count>0)
            {
                // These getLiteral calls return to this method only through its guard, which is
                // already set.
                mile_separator = getLiteral("Thousands_separator");
                decimal_separator = getLiteral("Decimal_separator");
                isSimbolic = (getLiteral("Symbolic_language") == "Y");
                
                // guardamos el lenguaje del sistema como opción
                PlayerPrefs.SetString("LANGUAGE",currentLanguage);
            }
        } else {
            // With a saved preference the separators and the symbolic flag start at these defaults
            // and are then read from the loaded translation.
            mile_separator = " ";
            decimal_separator = ".";
            isSimbolic = false;
            loadLocale(lang);
            if(LocaleManager.locale != null
                && LocaleManager.locale.Count>0)
            {
                mile_separator = getLiteral("Thousands_separator");
                decimal_separator = getLiteral("Decimal_separator");
                isSimbolic = (getLiteral("Symbolic_language") == "Y");
            }
        }
    }
    
	// FORMAT TIME/HOURS
	public static string formatTime(float time)
	{
		// time is in days: 0.5 gives 0.5*24*10 = 120, rounded and divided by 10 gives 12, shown as
		// "12" plus the short hour word.
		return (Mathf.Round(time*24*10)/10.0f) + " " + LocaleManager.getLiteral("_hora_short");
	}

	/// <summary>
	/// Turns a duration in days into "D &lt;day word&gt; HH:MM", leaving out the day part when it
	/// is zero. For example, 1.5 gives days 1, hours floor(36)%24 = 12, minutes ((36-12)*60)%60 =
	/// 0, which shows as "1 &lt;day&gt; 12:00".
	/// </summary>
	public static string formatTimeLeft(float time)
	{
		float days = Mathf.FloorToInt(time);
		float hours = Mathf.FloorToInt(time*24)%24;
		// It subtracts the hour-of-day rather than total hours, but the difference is a whole
		// multiple of 24*60 minutes, so the %60 still yields minutes past the hour.
		float minutes = Mathf.FloorToInt((time*24-hours)*60)%60;

		if(days<0){
			days=0;
		}
		if(hours<0){
			hours=0;
		}
		if(minutes<0){
			minutes=0;
		}

        StringBuilder text = new StringBuilder();
        if (days > 0)
        {
            text.Append(days).Append(" ").Append(LocaleManager.getLiteral("_dia_short")).Append(" ");
        }
        if (hours <= 9)
        {
            text.Append("0");
        }
        text.Append(hours).Append(":");
        if (minutes <= 9)
        {
            text.Append("0");
        }
        text.Append(minutes);
        return text.ToString();
	}

	/// <summary>
	/// Reads the whole part as days after the base date and the fraction as time of day. It splits
	/// the fraction by repeated multiply and truncate, so 2.25 gives 2 days, 6 hours, 0 minutes and
	/// 0 seconds.
	/// </summary>
	public static System.DateTime getDateTime(float current_date)
    {
        //Start FORMAT-DATE.
        int whole_part = (int)current_date;
        current_date -= whole_part;
        current_date = current_date * 24;
        int hours = (int)current_date;
        current_date -= hours;
        current_date = current_date * 60;
        int minutes = (int)current_date;
        current_date -= minutes;
        current_date = current_date * 60;
        int seconds = (int)current_date;

        //Convert Seconds to Date/Time
        System.DateTime date = default_stating_date;
        return date.Add(new System.TimeSpan(whole_part, hours, minutes, seconds));
    }
    
	public static string formatDate(float current_date, string format="default")
	{
		//Start FORMAT-DATE.
		int whole_part = (int)current_date;
		current_date -= whole_part;
		current_date = current_date * 24;
		int hours = (int)current_date;
		current_date -= hours;
		current_date = current_date * 60;
		int minutes = (int)current_date;
		current_date -= minutes;
		current_date = current_date * 60;
		int seconds = (int)current_date;

        //Convert Seconds to Date/Time
        System.DateTime date = default_stating_date;
        System.DateTime date_get = date.Add(new System.TimeSpan(whole_part, hours, minutes, seconds));

        //End CONVERT Seconds to Date/Time.
		if (format=="default")
		{
        // The default format is the translated month name from the months keys plus a two-digit
        // day, for example the translation of "MARZO" followed by "07".
        return LocaleManager.getLiteral(months[date_get.Month-1])+" "+date_get.ToString("dd");
		}
		return date_get.ToString(format);
	}
	/// <summary>
	/// Returns the base date moved forward by month-1 months and year years, not a formatted
	/// string: month 3 and year 2 give two months and two years after it.
	/// </summary>
	public static System.DateTime formatDate(int month, int year)
	{
        //Start FORMAT-DATE.
        System.DateTime date = default_stating_date;
        return date.AddMonths(month-1).AddYears(year);
    }
    /// <summary>
    /// Inverse of getDateTime: fractional days elapsed since the base date.
    /// </summary>
    public static float DeFormatDate(System.DateTime current_date)
    {
        return (float)current_date.Subtract(default_stating_date).TotalDays;
    }
    
	public static string formatMoney(float number)
	{
		return "$"+formatNumber(number,2);
	}

	public static string formatMoneyShort(float number)
	{
		return "$"+formatNumberShort(number,0);
	}

	public static string formatMoneyShortDecimals(float number,int decimals)
	{
		return "$"+formatNumberShort(number,decimals);
	}

	public static string formatMoneyShortDigits(float number,int decimals, int digits)
	{
		return "$"+formatNumberShortDigits(number,decimals,digits);
	}

	/// <summary>
	/// Walks the digits from the right and inserts mile_separator before each third digit counted
	/// from the right. The separator is never placed before a minus sign, so 1234567 gives
	/// "1,234,567" with "," and -123 stays "-123".
	/// </summary>
	public static string formatNumber(long number)
	{
		string number_string = number.ToString();
		string concatenated_number = string.Empty;
		for (var i = number_string.Length - 1; i >= 0; i--) {
			if ((number_string.Length - i - 1) % 3 == 0 && (number_string.Length - i - 1) > 0 && number_string[i] != '-') {
				concatenated_number = mile_separator + concatenated_number;
			}
			concatenated_number = number_string[i] + concatenated_number;
		}
		return concatenated_number;
	}

	public static string formatNumber(string num)
	{
		string concatenated_number = string.Empty;
		for (var i = num.Length - 1; i >= 0; i--) {
			if ((num.Length - i - 1) % 3 == 0 && (num.Length - i - 1) > 0 && num[i] != '-') {
				concatenated_number = mile_separator +concatenated_number;
			}
			concatenated_number = num[i] +concatenated_number;
		}
		return concatenated_number;
	}

	/// <summary>
	/// Builds a "0.0…" pattern with the requested number of decimals (2 gives "0.00"), or floors
	/// when decimals is 0. It splits on either '.' or ',' so whatever decimal mark the culture
	/// produced is swapped for decimal_separator, and groups the integer part like the overloads
	/// above.
	/// </summary>
	public static string formatNumber(float number, int decimals=0)
	{
		string decses = "0";
		for(int j=0;j<decimals;j++){
			if(j==0){
				decses="0.0";
			} else {
				decses+="0";
			}
		}
		string[] parts;
		if(decimals==0){
			parts = Mathf.Floor(number).ToString().Split(".,".ToCharArray());
		} else {
			parts = number.ToString(decses).Split(".,".ToCharArray());
		}
		string number_string = parts[0];
		string concatenated_number = string.Empty;
		for (var i = number_string.Length - 1; i >= 0; i--) {
			if ((number_string.Length - i - 1) % 3 == 0 && (number_string.Length - i - 1) > 0 && number_string[i] != '-') {
				concatenated_number = mile_separator + concatenated_number;
			}
			concatenated_number = number_string[i] + concatenated_number;
		}
		if (parts.Length>1){
			concatenated_number = concatenated_number + decimal_separator + parts[1];
		}
		return concatenated_number;
	}

	/// <summary>
	/// Scales by thousands, millions or billions and adds K, M or B, dropping decimals once the
	/// scaled value reaches 100. For example, 2500000 with 1 decimal gives "2.5M" and 150000 gives
	/// "150K", while exactly 1000 is not scaled because the K test is strictly greater.
	/// </summary>
	public static string formatNumberShort(float num, int decimals=0)
	{
		if (num>=1000000000){ // 1.000.000.000
			return formatNumber(num/1000000000.0f,(num/1000000000.0f>=100)?0:decimals)+"B";
		}	
		if (num>=1000000){//1.000.000
			return formatNumber(num/1000000.0f,(num/1000000.0f>=100)?0:decimals)+"M";
		}
		if (num>1000){
			return formatNumber(num/1000.0f,(num/1000.0f>=100)?0:decimals)+"K";
		}

		return formatNumber(num,(num>=100)?0:decimals);
	}

	/// <summary>
	/// Formats a value with K, M or B using at least 3 decimals, then drops decimals while the
	/// length with suffix and minus sign exceeds digits. For example, 1234567 with 5 digits goes
	/// from "1.235" plus "M" (6 characters) to "1.23M"; if decimals reaches 0 the result can still
	/// be longer than digits.
	/// </summary>
	public static string formatNumberShortDigits(float num, int decimals, int digits)
	{
		float final_number = 0;
		string simbol = string.Empty;
		bool is_negative = false;
		if (num<0){
			is_negative = true;
			num = Mathf.Abs(num);
		}

		// auto calculate decimals
		if (num>=1000000000){ // 1.000.000.000
			final_number= num/1000000000.0f;
			simbol="B";
			if(decimals<3){
				decimals = 3;
			}
		}
		else if (num>=1000000){//1.000.000
			final_number= num/1000000.0f;
			simbol="M";
			if(decimals<3){
				decimals = 3;
			}
		}
		else if (num>1000){
			final_number= num/1000.0f;
			simbol="K";
			if(decimals<3){
				decimals = 3;
			}
		} else {
			final_number=num;
			simbol = string.Empty;
		}

		string final_format = formatNumber(final_number,decimals);
		int total = final_format.Length+simbol.Length;

		if(is_negative == true){
			total++;
		}
		while(total > digits && decimals>0){
			decimals--;
			final_format = formatNumber(final_number,decimals);
			total = final_format.Length+simbol.Length;
			if(is_negative == true){
				total++;
			}
		}

		if(is_negative == true){
			return "-"+final_format+simbol;
		}
		return final_format+simbol;
	}

	/// <summary>
	/// Returns only the fractional part of the value after the same scaling, so 1500 gives 0.5.
	/// </summary>
	public static float formatNumberShortDecimals(float num)
	{
		if (num>=1000000){//1.000.000
			return num/1000000.0f - Mathf.Floor(num/1000000.0f);
		}
		if (num>1000){
			return num/1000.0f - Mathf.Floor(num/1000.0f);
		}
		return num - Mathf.Floor(num);
	}
	/// <summary>
	/// Values of 1000 and up are shown in GHz, so 2400 with 1 decimal gives "2.4 GHz".
	/// </summary>
	public static string formatNumberShortMHz(float num, int decimals=0)
	{
		if (num>=1000) {//GHz.
			return formatNumber(num/1000.0f,decimals)+" GHz";
		}
		return formatNumber(num,decimals)+" MHz";
	}

	private static string unsuportedLocale(string locale_name)
	{
		return LocaleManager.default_locale;
	}
	
	/// <summary>
	/// English is loaded first and the mod file is merged additively, so keys missing from the file
	/// keep their English text. If the file is missing or lacks a column for the language, English
	/// alone stays loaded.
	/// </summary>
	private static void loadCustomLocale(string locale_name)
	{
	    bool is_loaded = false;
        string locale_path = getCustomLocalesPath()+locale_name+".txt";
        if(File.Exists(locale_path))
        {
            string text = File.ReadAllText(locale_path);
            LocaleManager.loadLocale(LocaleManager.default_locale);
            if(loadTSVLocale(locale_name,text,true)){
                is_loaded = true;
                isInitialized = true;
                currentLanguage = locale_name.ToLower();
            }
        }
        
        if(is_loaded == false){
            LocaleManager.loadLocale(LocaleManager.default_locale);
        }
	}
	
	/// <summary>
	/// Returns the second column of the first row after the header whose first column is
	/// "Language_name", or null if the file is missing or has no such row.
	/// </summary>
	private static string loadTSVLocaleHeader(string path)
	{
        if (File.Exists(path))
        {
            string text = File.ReadAllText(path);
		    string[] lines = text.Split('\n');
		    int index = 0;
		    string line = lines[index];
		    line = line.Trim("\r\t\n".ToCharArray());
		    string[] tabs = line.Split('\t');
		    int key_index = 0;
			int value_index = 1;
			
			index = 1;
			
			while (index<lines.Length) {

				string temp_line = lines[index];
				temp_line = temp_line.Trim("\r\n".ToCharArray());

				string[] temp_tabs = temp_line.Split('\t');
				if (temp_tabs.Length>=2 && string.IsNullOrEmpty(temp_tabs[key_index])==false
					&& string.IsNullOrEmpty(temp_tabs[value_index])==false){
					if(temp_tabs[key_index]=="Language_name"){
						return temp_tabs[value_index];
					}
				}
				index++;
			}
        }
        return null;
	}
	
	/// <summary>
	/// The header row must contain a "key" column and a column named like locale_name, compared
	/// case-insensitively. Otherwise it returns false and leaves the table untouched.
	/// </summary>
	private static bool loadTSVLocale(string locale_name, string text, bool additive=false) {

		string[] lines = text.Split('\n');
		int index = 0;
		string line = lines [index];
		line = line.Trim ("\r\t\n".ToCharArray ());
		string[] tabs = line.Split ('\t');
		int key_index = -1;
		int value_index = -1;

		for (int j=0;j<tabs.Length;j++){
			if (tabs[j].ToLower()=="key"){
				key_index = j;
			} else if (tabs[j].ToLower()==locale_name.ToLower()){
				value_index = j;
			}
		}

		if (key_index == -1 || value_index == -1) {
			return false;
		}
		// A non-additive load replaces the table; an additive load merges into the current one.
		if (additive == false) {
			locale = new Dictionary<string, string> ();
		}
		index = 1;
		while (index<lines.Length) {

			string temp_line = lines [index];
			temp_line = temp_line.Trim ("\r\n".ToCharArray ());

			string[] temp_tabs = temp_line.Split ('\t');
			// Rows shorter than either column, or with an empty key, are skipped; a literal
			// backslash-n in a value becomes a real newline.
			if (temp_tabs.Length > key_index && temp_tabs.Length > value_index && !string.IsNullOrEmpty (temp_tabs [key_index])) {
				if (additive == false) {
					// When replacing, the first row for a duplicate key wins; when merging, later
					// rows overwrite existing entries.
					if (!locale.ContainsKey(temp_tabs [key_index])){
						locale.Add (temp_tabs [key_index], temp_tabs [value_index].Replace("\\n","\n"));
					}
				} else {
					if (locale.ContainsKey(temp_tabs [key_index])){
						locale[temp_tabs [key_index]] = temp_tabs [value_index].Replace("\\n","\n");
					} else {
						locale.Add (temp_tabs [key_index], temp_tabs [value_index].Replace("\\n","\n"));
					}
				}
			}
			index++;
		}
		return true;
	}

	/// <summary>
	/// Tries the built-in "locales/locales" table first and falls back to the mod file only when
	/// that table has no column for the language. A missing built-in table leaves the state
	/// unchanged.
	/// </summary>
	public static void loadLocale(string locale_name) {

		bool is_loaded = false;

		TextAsset obj = (TextAsset)Resources.Load ("locales/locales");
		if (obj==null) {
			Debug.Log ("failed to load locales");
			return;
		}

		if(loadTSVLocale(locale_name,obj.text) == true){
			currentLanguage = locale_name.ToLower();
			is_loaded = true;
			isInitialized = true;
		} else {
			loadCustomLocale(locale_name);
		}
	}

	public static bool existsLiteral(string key){
		if (isInitialized == false) {
			loadCurrentLocale();
		}

		return locale.ContainsKey (key);
	}

	/// <summary>
	/// The label pair fills the placeholder written as "[lab1]" in the translated text.
	/// </summary>
	public static string getLiteral(string key, string lab1, string val1)
	{
		return getLiteral(key, new Dictionary<string, string>()
			{
				{lab1, val1},
			}
		);
	}

	public static string getLiteral(string key, string lab1, string val1, string lab2, string val2)
	{
		return getLiteral(key, new Dictionary<string, string>()
			{
				{lab1, val1},
                {lab2, val2},
			}
		);
	}
	
	public static string getLiteral(string key)
	{		
		return getLiteral(key, null);
	}
	
    /// <summary>
    /// Returns the key itself when it is null or has no entry. Otherwise every "[label]" in the
    /// text is replaced by that label's value, so "Total: [count]" with count "3" gives "Total: 3".
    /// </summary>
    public static string getLiteral(string key, Dictionary<string, string> labels)
    {
    	if (isInitialized == false) {
			loadCurrentLocale();
		}
		// A failed load leaves this branch calling loadCurrentLocale again; its run-once guard
		// makes that call return at once.
		if (locale==null || locale.Count<1){
			loadCurrentLocale();
		}
        if (locale == null || key == null || (!locale.ContainsKey(key)))
        {
            return key;
        }

        string result_string = locale[key].ToString();
        if (result_string==null){
			result_string = key;
		}

        if (labels != null)
        {
            foreach (string label in labels.Keys)
            {                
                result_string = result_string.Replace("[" + label + "]", labels[label]);
            }
        }
        
        return result_string;
    }
}
