/*
 * Keeps a pool of attack points built from the tr transforms at Start. Each point takes its
 * transform's position and the turn value of its PoinElementAttack. GetTarget hands out a random
 * point and removes it from the pool until ReturnTarget puts it back.
 */
using UnityEngine;

using System.Collections.Generic;
public class ArrayPoinAtkPlayerAoe : MonoBehaviour 
{
	public static ArrayPoinAtkPlayerAoe This;
	List<BasePoinAttack> listPoin;
	[SerializeField]
	Transform[] tr;

	// Use this for initialization
	void Start () 
	{
		if(This != null)
		{
			Destroy(this);
		}
		else
		{
			This = this;
		}
		listPoin = new List<BasePoinAttack>();
		BasePoinAttack base_poin;

		foreach(Transform t in tr)
		{
			// Every Transform in tr needs a PoinElementAttack component. The flag always starts
			// false.
			base_poin = new BasePoinAttack(t.position, false, t.gameObject.GetComponent<PoinElementAttack>().GetTurnAttack() );
			listPoin.Add(base_poin);
		}
	}

	public BasePoinAttack GetTarget()
	{
		if(listPoin.Count > 0)
		{
			BasePoinAttack base_poin;
			int lent = UnityEngine.Random.Range(0, listPoin.Count);
			base_poin = listPoin[lent];
			listPoin.Remove(listPoin[lent]);
			return base_poin;
		}
		else
		{
			return null;
		}
	}

	public void ReturnTarget(BasePoinAttack _poin)
	{
		if(_poin != null)
		{
			// No duplicate check is made, so returning the same point twice adds it twice.
			listPoin.Add(_poin);
		}
		
	}
}
