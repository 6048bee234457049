/*
 * Drives a ragdoll's death reaction: on Start when isDead, or when forceEffect is called with
 * blast values. Each ragdoll rigidbody gets an explosion or a directed force depending on
 * hurtKind. The head texture is then shifted and the object is scheduled for destruction.
 * lowEffectSet strips four bodies from an 11-body ragdoll and reconnects their children, and
 * setRrevival and hideSelf clear the death flags.
 */
using System;
using UnityEngine;

[Serializable]
public class ModelDead : MonoBehaviour
{
	public float forcePower = 10;
	public float forceRadius = 3.5f;
	public Vector3 forcePosition;
	public float removeTime = 3;

	protected float removeTimeCnt = - 1;

	public HurtKind hurtKind;

	public Renderer headRender;

	public Rigidbody[] ragdollRigidbody;

	public bool isDead;
	public bool isHitFly;

	public Transform bombDummy;

	public  void  Start (){
		if(isDead){
			// A zero forcePosition defaults to half a unit above this object.
			if(forcePosition == Vector3.zero){
				forcePosition = transform.position + new Vector3(0 , 0.5f ,0);
			}
			forceEffect();
        }
		
	}
    public virtual  void  forceEffect ( float power ,  float radius ,  Vector3 pos ,  int force_kind  ){
   		
		forcePower = power;
		forceRadius = radius;
		forcePosition = pos;
		
		// force_kind is cast directly to HurtKind, so it must be the integer of a HurtKind value.
		hurtKind = (HurtKind)force_kind;

        forceEffect();
	}


    public virtual void lowEffectSet(){
    	int i = 0;
    	int cnt = (ragdollRigidbody != null)? ragdollRigidbody.Length:0;
    	CharacterJoint cj=null;
    	Collider od;

    	Rigidbody parentR = null;

    	CharacterJoint childCj= null;

    	// Only an 11-body ragdoll is changed: bodies 1, 3, 7 and 9 lose joint, collider and
    	// rigidbody, and bodies 2, 4, 8 and 10 are joined to the removed body's former
    	// connectedBody.
    	if(cnt == 11){
			for(i=0; i<cnt; i++){
	    		if(ragdollRigidbody[i] != null){
		    		if(i == 1 || i == 3  || i == 7 || i == 9  ){
		    			cj = ragdollRigidbody[i].GetComponent<CharacterJoint>();

		    			if(cj){
		    				parentR = cj.connectedBody;
		    			}

		    			if(cj) Destroy(cj);

						od = ragdollRigidbody[i].GetComponent<Collider>();		//오브젝트 컬라이더
						if(od) Destroy(od);

						Destroy(ragdollRigidbody[i]);
		    		}else if(i == 2  || i == 4  || i == 8 || i == 10 ){
		    			childCj = ragdollRigidbody[i].GetComponent<CharacterJoint>();
		    			if(parentR && childCj){
							childCj.connectedBody = parentR;
						}
		    		}

		    	}
	    	}
    	}
    }

	public virtual  void  forceEffect (){
		// Destruction is scheduled first, so the object goes after removeTime seconds whichever
		// force follows.
		Destroy(gameObject , removeTime);

		float airForce=0;
		
		if(isHitFly){
			airForce = forcePower;
		}
		
		int i = 0;
		Rigidbody[] rbs = ragdollRigidbody;
		int length = rbs.Length;

		for(i=0;i<length;i++){
			if(hurtKind == HurtKind.GrenadeBomb || hurtKind == HurtKind.OilBomb || hurtKind == HurtKind.MGL){
				// A radius of 50 or more switches to a radius-1 explosion at the bombDummy offset
				// from this object, or at forcePosition when there is no dummy.
				if(forceRadius < 50 ){
					rbs[i].AddExplosionForce( forcePower , forcePosition , forceRadius , 3.0f);
				}else{
					Vector3 pos;
				
					pos = transform.position;
					if(bombDummy){
						pos += bombDummy.localPosition ;
					}else{
						pos = forcePosition;
					}
	
					rbs[i].AddExplosionForce( forcePower , pos , 1.0f);
				}
			}else if (hurtKind == HurtKind.HeadShot || isHitFly){
				// Example: forcePower 10 with isHitFly gives (0, 5, -10); a head shot without
				// hit-fly gives (0, 0, -10), since airForce stays 0.
				rbs[i].AddForceAtPosition( new Vector3(0, (airForce * 0.5f) , forcePower * (-1)) , forcePosition );
			}
			
		}

		if(headRender != null){
           // Shifts the head texture half its width along x on a per-renderer material copy.
           headRender.material.SetTextureOffset("_MainTex" , new Vector2( 0.5f , 0.0f) );                      	
        }
	}
	
	public virtual  void  setRrevival (){
		isHitFly = false;
		isDead = false;
		removeTimeCnt = -1;
	}
	
	public virtual  void  hideSelf (){
		gameObject.active = false;
		setRrevival();
	}
	
	public virtual  void  Main (){
	}


}
