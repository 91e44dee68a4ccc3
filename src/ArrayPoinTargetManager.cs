/*
 * Builds a pool of attack points from the tr transforms at Start, with each point's position and
 * its PoinElementAttack turn value. GetTarget draws one at random and takes it out of the pool,
 * returning null when the pool is empty. ReturnTarget adds a non-null point back.
 */
using UnityEngine;

using System.Collections.Generic;

public class ArrayPoinTargetManager : MonoBehaviour 
{
	public static ArrayPoinTargetManager This;
	List<BasePoinAttack> listPoin;
	List<BasePoinAttack> listPoinActive;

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
			base_poin = new BasePoinAttack(t.position, false, t.gameObject.GetComponent<PoinElementAttack>().GetTurnAttack() );
			listPoin.Add(base_poin);
		}
	}

	public BasePoinAttack GetTarget()
	{
		if(listPoin.Count > 0)
		{
			BasePoinAttack base_poin;
			// Random.Range with ints excludes the upper bound, so with three points lent is 0, 1
			// or 2.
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
			listPoin.Add(_poin);
		}
		
	}
}
