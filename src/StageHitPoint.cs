/*
 * Keeps a list of hit points, each a child transform with an effect kind, and spawns particle
 * objects at a random one of them. setDummyData, run from the context menu, builds the list from
 * child names. Particle objects are stored per effect kind in a 23-slot table, and
 * createHitPointParticle passes the chosen object, position and rotation to EffectAmountManager.
 */
using System;
using UnityEngine;

[Serializable]
public class StageHitPoint : MonoBehaviour
{
	private GameObject[]                     hitParticleObj = new GameObject[23];
	public HitPoint[]                        hitPoint;
	public EFFECTKIND                        moveEffectKind;

	[ContextMenu("setDummyData")]
	public virtual void setDummyData ()
	{
		int i = 0;
		int j = 0;
		int dummycnt = 0;
		Transform[] trlist = gameObject.GetComponentsInChildren<Transform>();
		Transform tr;
		string[] stringarray;
		for (i = 0; i < trlist.Length; i++) {
			tr = trlist[i];
			stringarray = tr.name.Split("_"[0]);
			if (stringarray.Length > 1) {
				if (stringarray[0] == "Dummy") {
					dummycnt = dummycnt + 1;
				}	
			}
		}
        this.hitPoint=new HitPoint[dummycnt];
		i = 0;
		for (i = 0; i < trlist.Length; i++) {
			tr = trlist[i];
			stringarray = tr.name.Split("_"[0]);
			if (stringarray.Length > 1) {
				if (stringarray[0] == "Dummy") {
					this.hitPoint[j] = new HitPoint();
					this.hitPoint[j].dummy = tr;
					if (stringarray.Length > 2) {
						if (stringarray[1] == "Concrete") {
							this.hitPoint[j].effectKind = EFFECTKIND.Concrete;
						}
						if (stringarray[1] == "Metal") {
							this.hitPoint[j].effectKind = EFFECTKIND.Metal;
						}
						if (stringarray[1] == "Wood") {
							this.hitPoint[j].effectKind = EFFECTKIND.Wood;
						}
						if (stringarray[1] == "Blood") {
							this.hitPoint[j].effectKind = EFFECTKIND.Blood;
						}
						if (stringarray[1] == "Snow") {
							this.hitPoint[j].effectKind = EFFECTKIND.Snow;
						}
					} else {
						this.hitPoint[j].effectKind = this.moveEffectKind;
					}
					j = j + 1;
				}
			}
		}
	}
		
	/// <summary>
	/// Returns EFFECTKIND.Max for an index past the end of the list.
	/// </summary>
	public virtual EFFECTKIND getHitPointEffectKind (int _idx)
	{
		return (_idx < this.hitPoint.Length ? this.hitPoint[_idx].effectKind : EFFECTKIND.Max);
	} 
		
	/// <summary>
	/// Stores the particle only in the slot for the first hit point's kind.
	/// </summary>
	public virtual void setAllHitPointEffectKind (GameObject _particle_obj)
	{
		if (this.hitPoint.Length == 0) {
			return;
		}
		this.hitParticleObj[(int)this.hitPoint[0].effectKind] = _particle_obj;
	}
		
	public virtual void setHitPointParticleObjs (GameObject[] _particle_obj)
	{
		for (int i = 0; i < _particle_obj.Length; i++) {
			this.hitParticleObj[i] = _particle_obj[i];
		}
	}
		
	public virtual void createHitPointParticle ()
	{
		if (this.hitPoint.Length == 0) {
			return;
		}
		int _idx = UnityEngine.Random.Range(0, this.hitPoint.Length);
		Transform tr = this.hitPoint[_idx].dummy;
		// A kind whose number falls outside the 23-slot table spawns nothing.
		if ((int)this.hitPoint[_idx].effectKind < this.hitParticleObj.Length) {
			EffectAmountManager.addObject((int)this.hitPoint[_idx].effectKind, 
				this.hitParticleObj[(int)this.hitPoint[_idx].effectKind],
				tr.position, 
				tr.rotation);
		}
	}

    void Main()
    {
    }
}
