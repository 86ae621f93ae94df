/*
 * A scene-wide access point for UI feedback that spawns effects at the click position and fires
 * the UPGRADE trigger on level-up animators in six indexed groups. The caller picks the group by
 * method and the slot by index.
 */
using UnityEngine;

public class UIEF_W_Script : MonoBehaviour
{
	public static UIEF_W_Script instance;
	public GameObject POS_UP;
	public GameObject POS_EFFECT;
	public GameObject[] UI_EFFECT;
	
	public GameObject[] UNLOCK_NGUI_EF;

	public Animator[] LVUP_TURRET;
	public Animator[] LVUP_TURRET_SP;
	public Animator[] LVUP_SKILL;
	public Animator[] LVUP_MSHIP;
	public Animator[] LVUP_FSHIP;
	public Animator[] LVUP_RESERCH;

	void Awake()
	{
		// The last instance to wake replaces any earlier one; callers reach it through instance.
		instance  = this;
	}

	public void UNLOCK_EF(int numb_)
	{
		UNLOCK_NGUI_EF[numb_].SetActive(true);
	}

	public void Make_UI_Effect(int efnum_)
	{
		Vector3 pos_= UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
		POS_EFFECT.transform.position = pos_;
		GameObject Ob_UI_EFFECT = Instantiate(UI_EFFECT[efnum_]) as GameObject;//이펙트 만들기
		// Parenting to POS_EFFECT, which was just moved to the mouse, and zeroing the local
		// position places the effect there; reparenting to POS_UP then keeps that world position.
		Ob_UI_EFFECT.transform.parent = POS_EFFECT.transform;
		Ob_UI_EFFECT.transform.localPosition = new Vector3(0,0,0);
		Ob_UI_EFFECT.transform.localScale = new Vector3(1,1,1);
		Ob_UI_EFFECT.transform.parent = POS_UP.transform;
	}

	public void LV_EF_TURRET(int turret_numb_)
	{
		LVUP_TURRET[turret_numb_].SetTrigger("UPGRADE");
	}

	public void LV_EF_TURRET_SP(int turret_numb_)
	{
		LVUP_TURRET_SP[turret_numb_].SetTrigger("UPGRADE");
	}

	public void LV_EF_SKILL(int sk_numb_)
	{
		LVUP_SKILL[sk_numb_].SetTrigger("UPGRADE");
	}

	public void LV_EF_MSHIP(int mship_numb_)
	{
		LVUP_MSHIP[mship_numb_].SetTrigger("UPGRADE");
	}

	public void LV_EF_FSHIP(int fship_numb_)
	{
		LVUP_FSHIP[fship_numb_].SetTrigger("UPGRADE");
	}

	public void LV_EF_RESERCH(int reserch_numb_)
	{
		LVUP_RESERCH[reserch_numb_].SetTrigger("UPGRADE");
	}
}
