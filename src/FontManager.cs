/*
 * Exposes the UI font list set in the Inspector through a static Instance, indexed by language
 * number.
 */
using UnityEngine;

public class FontManager : MonoBehaviour
{

	public static FontManager Instance;
	
	public Font[] Font_UI;

	void Awake()
	{
		Instance = this;
	}
	
}
