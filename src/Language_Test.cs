/*
 * With TestMode on, Awake overwrites the stored "Language" number with the Inspector choice:
 * English 0, Korean 1, Janpan 2, Chianese 3. These are the same numbers CheckLanguage gives the
 * first four languages. Because it runs in Awake, label scripts in the same scene read the
 * override in their Start.
 */
using UnityEngine;

public class Language_Test : MonoBehaviour
{
	public enum TestMode_Language
	{
		English,
		Korean,
		Janpan,
		Chianese
	}

	public bool TestMode;
	
	public TestMode_Language Language_;

	void Awake()
	{
		if(TestMode == true)
		{
			switch(Language_)
			{
			case TestMode_Language.English:
			{PlayerPrefs.SetInt("Language",0);break;}
			case TestMode_Language.Korean:
			{PlayerPrefs.SetInt("Language",1);break;}
			case TestMode_Language.Janpan:
			{PlayerPrefs.SetInt("Language",2);break;}
			case TestMode_Language.Chianese:
			{PlayerPrefs.SetInt("Language",3);break;}
			}
		}
	}

}
