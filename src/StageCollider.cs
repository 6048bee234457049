/*
 * A trigger that spawns hit particles when something enters it, choosing the effect by the layer
 * of the entering collider's root. One prefab covers enemies, dead objects and hostages, and
 * another covers items and weapon layers. On Start both prefabs are replaced with their full or
 * _low variant from Resources to match the effect level. A StageObjEffect on the root throttles
 * repeat spawns, and item or weapon-layer objects then stop colliding with this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class StageCollider : MonoBehaviour
{
    public GameObject object1Particle;
    public GameObject object2Particle;
    
    public virtual  void  loadDynamicResource (){
      	
  		Effect_Level effLevel = ConstInstance.getEffectLevel();
  		
  		// At High effect level the suffix to strip is _low; at any other level the empty string
  		// sends the code to the branch that appends it.
  		String strOption = (effLevel == Effect_Level.High)? "_low":"";
  		
  		String tName = null;
  		
  		if(strOption != string.Empty){
  			if(object1Particle){
  				tName = object1Particle.name.Replace(strOption , string.Empty );
  				if(tName != object1Particle.name){
  				  // Example: spark_low at High reloads spark; if no prefab exists at that path,
  				  // Resources.Load returns null and the field clears, turning that effect off.
  				  object1Particle = Resources.Load("Prefab/particles/WeaponEffect/"+tName) as GameObject;
  				}
		  	}
		  	
		  	if(object2Particle){
  				tName = object2Particle.name.Replace(strOption , string.Empty );
  				if(tName != object2Particle.name){
  				  object2Particle = Resources.Load("Prefab/particles/WeaponEffect/"+tName) as GameObject;
  				}
		  	}
		}else{
		  	if(object1Particle){
  				tName = object1Particle.name;
  				// A prefab already named with _low is left as it is.
  				if(!tName.Contains("_low")){
  				  object1Particle = Resources.Load("Prefab/particles/WeaponEffect/"+tName+"_low") as GameObject;
  				}
		  	}
		  	
		  	if(object2Particle){
  				tName = object2Particle.name;
  				if(!tName.Contains("_low")){
  				object2Particle = Resources.Load("Prefab/particles/WeaponEffect/"+tName+"_low") as GameObject;
  				}
		  	}
		}
  	}

    public virtual void Start()
    {
        loadDynamicResource();
    }

    public virtual void Update()
    {

    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // The layer comes from the hierarchy root, so child colliders on other layers still route
        // by their owner.
        Transform trans = other.transform.root;

        int layerValue = trans.gameObject.layer;

        if (object1Particle && (layerValue == LayerMask.NameToLayer("Enemy") || layerValue == LayerMask.NameToLayer("DeadObject") || layerValue == LayerMask.NameToLayer("Hostage")))
        {
            if (checkEffect(trans))
            {
                // 12 and 13 are passed to EffectAmountManager with the prefab; the rotation turns
                // the prefab's forward axis to point up.
                if (object1Particle)
                 EffectAmountManager.addObject(12, object1Particle, other.transform.position, Quaternion.FromToRotation(Vector3.forward, Vector3.up));
            }
        }
        else if (object2Particle && (layerValue == LayerMask.NameToLayer("Item") || layerValue == LayerMask.NameToLayer("Weapon") || layerValue == LayerMask.NameToLayer("StageWeapon") || layerValue == LayerMask.NameToLayer("DefenseWeapon") || layerValue == LayerMask.NameToLayer("PlayerWeapon")))
        {
            if (checkEffect(trans))
            {
                if (object2Particle)
                    EffectAmountManager.addObject(13, object2Particle, other.transform.position, Quaternion.FromToRotation(Vector3.forward, Vector3.up));

                // After its first effect, physics contact between this collider and the object's
                // colliders is turned off.
                ignoreCollider(trans);
            }
        }
    }

    /// <summary>
    /// Returns true and starts the one-second StageObjEffect window when the root has no active
    /// window; a root still inside its window returns false. A missing StageObjEffect is added on
    /// first contact.
    /// </summary>
    public virtual bool checkEffect(Transform _tf)
    {
        bool returnBool = false;

        StageObjEffect soe = null;

        soe = _tf.GetComponent<StageObjEffect>();

        if (soe)
        {
            if (soe.isEffect == false)
            {
                soe.setEnabledEffect();

                returnBool = true;
            }
        }
        else
        {
            soe = _tf.gameObject.AddComponent<StageObjEffect>();

            if (soe)
            {
                soe.setEnabledEffect();

                returnBool = true;
            }
        }

        return returnBool;
    }
    
    /// <summary>
    /// Picks the colliders by component: a ModelBodyAnimator's hit and head colliders, otherwise a
    /// ModelWeaponBase's allCollider list, otherwise every collider in the children. Null entries
    /// are skipped, and nothing happens if this object has no collider.
    /// </summary>
    public virtual void ignoreCollider(Transform _tf){

        ModelWeaponBase mwb = null;

    	int i=0;
    	int cnt=0;
    	
    	Collider[] cs = null;

    	ModelBodyAnimator  mba = _tf.GetComponent<ModelBodyAnimator>();
    	
    	if(this.collider){
    
    		
         	if(mba){
         		if(mba.hitCollider){
           			Physics.IgnoreCollision( mba.hitCollider , this.collider);
         		}
				
				if(mba.headObj && mba.headObj.collider){
   					Physics.IgnoreCollision( mba.headObj.collider , this.collider);
				}
         	}else{
         		mwb = _tf.GetComponent<ModelWeaponBase>();
         		
         		if(mwb){
         			cnt = mwb.allCollider.Length;
         			
         			for(i=0; i<cnt; i++){
						if(mwb.allCollider[i]){
							Physics.IgnoreCollision( mwb.allCollider[i] , this.collider);
						}
					}
         		}else{
         			cs = _tf.GetComponentsInChildren<Collider>();

         			
         			cnt = cs.Length;
         			
         			for(i=0; i<cnt; i++){
						if(cs[i]){
							Physics.IgnoreCollision( cs[i] , this.collider);
						}
					}
         		}
         		
         	}
			
		}
    }
    
    public virtual  void  Main (){
    }


}
