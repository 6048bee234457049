/*
 * Drives a grenade or rocket weapon model that spawns the projectiles it fires. readyFire hides
 * safeObject and may drop a physical copy of it. Every later spawn checks that hidden state and
 * strips the child with the same name from the new projectile. Fire with a target launches a
 * tweened projectile through addITweenGrenadeObject. Fire with a damage and position launches a
 * rigidbody projectile through throwGenerateStuff. The damage values set here are handed to each
 * projectile's Grenade_Remover.
 */
using UnityEngine;

/// <summary>
/// Model weapon grenade.
/// </summary>
[System.Serializable]
public class ModelWeaponGrenade : ModelWeaponBase {

    /// <summary>
    /// The safe object.
    /// </summary>
    public GameObject safeObject;
    /// <summary>
    /// The out grenade object.
    /// </summary>
    public GameObject outGrenadeObject;

    /// <summary>
    /// The correct position.
    /// </summary>
    public Vector3 CorrectPos = new Vector3(0f, 0.36f, 0.0f);

    /// <summary>
    /// Direction of ball
    /// </summary>
    public int pX = 26;
    /// <summary>
    /// The throw distance divided by pX is the Lerp factor between pXMin and pXMax for the power
    /// multiplier. Lerp clamps the factor to 0..1, so a distance of 13 gives 0.725 and any distance
    /// of 26 or more gives 1.25.
    /// </summary>
    public float pXMin = 0.2f;
    public float pXMax = 1.25f;
    /// <summary>
    /// The distance divided by pY blends pYMin into pYMax, and the result is subtracted from the
    /// aim's height. With pYMax at 0, a distance of 10 gives -0.15, which raises the aim by 0.15.
    /// </summary>
    public int pY = 20;
    public float pYMin = -0.3f;
    public float pYMax;

    /// <summary>
    /// The dummy gun fire.
    /// </summary>
    public Transform dummyGunFire;
    /// <summary>
    /// The go gun fire.
    /// </summary>
    public GameObject goGunFire;

    /// <summary>
    /// The dynamic gun fire.
    /// </summary>
    private GameObject dynamicGunFire;
    
    /// <summary>
    /// Ready the fire.
    /// </summary>
    public override void readyFire(){
        
        if(safeObject)
        {
            GameObject gameObjectTemp = null;
            // The physical copy is made only when ShellAmountManager allows it for this z
            // position, but safeObject is hidden either way.
            if(ShellAmountManager.getDistanceCanAdd(transform.position.z) == true)
            {
                gameObjectTemp = (GameObject)Instantiate(safeObject,safeObject.transform.position,safeObject.transform.rotation);
                
                if(modelBodyScript != null && modelBodyScript.isPlayer)
                {
                    // A copy dropped by the player's weapon goes on the Player layer.
                    gameObjectTemp.layer  = LayerMask.NameToLayer("Player");
                }

                // Adding a rigidbody and a box collider lets the copy fall and land. It is then
                // given a RemoverMyObject and registered with ShellAmountManager.
                gameObjectTemp.AddComponent<Rigidbody>();

				BoxCollider boxColider                = (BoxCollider)gameObjectTemp.AddComponent<BoxCollider>();
                boxColider.size = new Vector3(0.04688099f,0.04368737f,0.2397714f);
                gameObjectTemp.AddComponent<RemoverMyObject>();
                ShellAmountManager.Add(gameObjectTemp);
            }
            // This hidden state is what later spawns read to decide whether to remove the matching
            // child from each projectile.
            safeObject.SetActiveRecursively(false);
        }

        
    }

    /// <summary>
    /// Fire this instance.
    /// </summary>
    /// <returns>
    /// The fire.
    /// </returns>
    public override bool Fire(){
        PlayFireSound();

        // Without a target nothing is launched, yet the fire sound still plays and true is
        // returned.
        if (target != null) {
            addITweenGrenadeObject(gameObject,outGrenadeObject, target);
        }

        return true;
    }
    
    /// <summary>
    /// Bomb Fire this instance.
    /// </summary>
    /// <returns>
    /// The fire.
    /// </returns>
    public override bool Fire(int _damage,Vector3 _pos,bool is_rocket){
        
        PlayFireSound();
        // Bomb damage is fixed at 15, and only the argument is used as enemy damage.
        this.damage = 15;
        this.damageEnemy = _damage;
        
        throwGenerateStuff(this.gameObject, this.outGrenadeObject, _pos,is_rocket);

        return true;
    }
    
    /// <summary>
    /// Reload this instance.
    /// </summary>
    public override void Reload(){
        PlayReloadSound();
    }
    /// <summary>
    /// Load this instance.
    /// </summary>
    public override void Load(){
        PlayLoadSound();
    }
    /// <summary>
    /// Outs down.
    /// </summary>
    public override void OutDown(){
        // An inactive weapon drops nothing and is only destroyed.
        if(gameObject.activeSelf){
            GameObject obj = null;
            Grenade_Remover gre = null;

            //Due to appearance only
            obj = Instantiate( outGrenadeObject, transform.position, transform.rotation) as GameObject;
            // Parenting, zeroing the local position and unparenting leave the clone free of any
            // parent at this object's world position and rotation.
            obj.transform.parent = transform;
            obj.transform.rotation = transform.rotation;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.parent = null;

            if(safeObject && safeObject.activeSelf == false)
            {
                // Only the first child whose name matches is removed. Detaching it first takes it
                // out of the hierarchy now, since Destroy acts later.
                Transform[] child =  obj.GetComponentsInChildren<Transform>() as Transform[];
                for(int i=0,iLength=child.Length; i<iLength; i++)
                {
                    if(child[i].name == safeObject.name)
                    {
                        child[i].parent = null;
                        Destroy(child[i].gameObject);
                        break;
                    }
                }
            }

            //fire -----
            gre = (Grenade_Remover)obj.GetComponentInChildren(typeof(Grenade_Remover));
            if( gre != null)
            {
                gre.SetbombDamage((float)damage);
                // Enemy damage is doubled, so a damageEnemy of 10 is passed as 20.
                gre.SetbombEnemyDamage((float)damageEnemy+damageEnemy);
            }
        }

        // The weapon object is destroyed whether or not a grenade was dropped.
        Destroy(gameObject);
    }
    /// <summary>
    /// Guns the fire particle.
    /// </summary>
    public override void gunFireParticle(){
        // The particle object is created once and reused on every later call.
        if(dynamicGunFire == null)
        {
            if(goGunFire && dummyGunFire)
            {
                dynamicGunFire =  Instantiate( goGunFire, dummyGunFire.position , dummyGunFire.rotation ) as GameObject;
                // It is parented to dummyGunFire's parent, or to dummyGunFire itself when that has
                // no parent.
                dynamicGunFire.transform.parent = (dummyGunFire.parent == null) ? dummyGunFire : dummyGunFire.parent;    
            }
            else
            {
                if(Debug.isDebugBuild)
                {
                    Debug.LogError("goGunFire is Empty!");
                }
                // Without both prefabs nothing is created, so no particles play.
                return;
            }
        }

        ParticleSystem[] ps = dynamicGunFire.GetComponentsInChildren<ParticleSystem>();
        for (int i =0; i<ps.Length; i++) {
            if(ps[i] != null)
            {
                ps[i].Play();
            }
        }
    }
    
    /// <summary>
    /// Enableds the object.
    /// </summary>
    /// <param name="isenabled">
    /// If set to <c>true</c> isenabled.
    /// </param>
    public override void enabledObject(bool isenabled)
    {
        // safeObject is toggled together with the weapon, which also undoes the hiding done in
        // readyFire.
        if(safeObject) safeObject.SetActiveRecursively(isenabled);
        gameObject.SetActiveRecursively(isenabled);
    }
    
    //these are overridden method for no grenade animation
    /// <summary>
    /// Adds the I tween grenade object.
    /// </summary>
    /// <returns>
    /// The I tween grenade object.
    /// </returns>
    /// <param name='dynamic_obj'>
    /// Dynamic_obj.
    /// </param>
    /// <param name='grenade_out_obj'>
    /// Grenade_out_obj.
    /// </param>
    /// <param name='weapons_target'>
    /// Weapons_target.
    /// </param>
    public override GameObject addITweenGrenadeObject(GameObject dynamic_obj, GameObject grenade_out_obj, Transform weapons_target){
        if(goGunFire)
        {
            this.gunFireParticle();         
        }
        
        GameObject obj = Instantiate( grenade_out_obj, dynamic_obj.transform.position, dynamic_obj.transform.rotation) as GameObject;
        
        if(obj != null) {
            if(safeObject && safeObject.activeSelf == false)
            {
                Transform[] child =  obj.GetComponentsInChildren<Transform>() as Transform[];
                for(int i=0,iLength=child.Length; i<iLength; i++)
                {
                    if(child[i].name == safeObject.name)
                    {
                        child[i].parent = null;
                        Destroy(child[i].gameObject);
                        break;
                    }
                }
            }

            // The projectile is turned to face the target before its Bomb component reads it.
            obj.transform.LookAt(weapons_target);
            
            Bomb bomb = obj.GetComponent<Bomb>() as Bomb;
            if( bomb != null )
            {
                bomb.targetTF = weapons_target;
                bomb.IsTarget = true;
                // When the target's parent has a GameObjectMove, twice its moveDistance is added
                // to the aim x, so a moveDistance of 3 gives 6.
                if(weapons_target.parent)
                {
                    Transform parentGame = weapons_target.parent;
                    GameObjectMove go = parentGame.GetComponent<GameObjectMove>();
                    if(go)
                    {
                        bomb.targetAddPos.x = go.moveDistance+go.moveDistance;
                    }
                }
            }

            Grenade_Remover gre = obj.GetComponentInChildren<Grenade_Remover>() as Grenade_Remover;

            //NOTE : Rocket
            if( gre != null)
            {
                gre.SetRocket(true);
                gre.SetUseITween(true);
                
                gre.SetbombDamage((float)damage);
                gre.SetbombEnemyDamage((float)damageEnemy+damageEnemy);
                
                // This reads the target field rather than weapons_target. When called from Fire
                // they are the same transform.
                if(target.tag == "Player")
                {
                    gre.SetOnlyHitPlayer(true);
                }
                else
                {
                    gre.SetOnlyHitPlayer(false);
                }
                // The remover's time is matched to the bomb's lobTime.
                if(bomb != null) gre.setRemoveTime(bomb.lobTime);
            }
        }
        
        // The source object is hidden even when no projectile was created.
        dynamic_obj.SetActiveRecursively(false);
        return obj;
    }

    //NOTE : *Rocket -> fire, *Grenade -> Load
    /// <summary>
    /// Throws the generate stuff.
    /// </summary>
    /// <param name='dynamic_obj'>
    /// Dynamic_obj.
    /// </param>
    /// <param name='grenade_out_obj'>
    /// Grenade_out_obj.
    /// </param>
    /// <param name='target_pos'>
    /// Target_pos.
    /// </param>
    /// <param name='is_rocket'>
    /// Is_rocket.
    /// </param>
    public override void throwGenerateStuff(GameObject dynamic_obj, GameObject grenade_out_obj, Vector3 target_pos, bool is_rocket){
        GameObject obj = null;
        Vector3 start_pos = dynamic_obj.transform.position;

        // A rocket spawns at dummyGunFire only when both it and grenade_out_obj are set. Otherwise
        // obj stays null and the call does nothing.
        if(is_rocket)
        {
            //rocket bombs
            if(grenade_out_obj && dummyGunFire)
            {
				obj = Instantiate( grenade_out_obj, dummyGunFire.position, dummyGunFire.rotation) as GameObject;

            }
        }
        else
        {		
            //grenade 
            obj = Instantiate( grenade_out_obj, start_pos, dynamic_obj.transform.rotation ) as GameObject;
        
        }

        if(obj != null) {

            if(safeObject && safeObject.activeSelf == false)
            {
                Transform[] child =  obj.GetComponentsInChildren<Transform>() as Transform[];
                for(int i=0,iLength=child.Length; i<iLength; i++)
                {
                    if(child[i].name == safeObject.name)
                    {
                        child[i].parent = null;
                        Destroy(child[i].gameObject);
                        break;
                    }
                }
            }

            // Every transform in the projectile's hierarchy is moved to the PlayerWeapon layer.
            Transform[] transList = obj.GetComponentsInChildren<Transform>();
            for(int i=0,iLength=transList.Length; i<iLength; i++){
                transList[i].gameObject.layer  = LayerMask.NameToLayer("PlayerWeapon");
            }
            
            obj.transform.LookAt(target_pos);

            Bomb bomb = obj.GetComponent<Bomb>() as Bomb;

            // Removing the Bomb leaves the rigidbody velocity set below as the only thing moving
            // the projectile.
            if(bomb != null)    Destroy(bomb);

            Grenade_Remover gre = obj.GetComponentInChildren<Grenade_Remover>() as Grenade_Remover;

            if( gre != null)
            {
                gre.SetRocket(false);
                gre.SetUseITween(false);
                
                gre.SetbombDamage((float)damage);
                gre.SetbombEnemyDamage((float)damageEnemy);
                
                gre.SetOnlyHitPlayer(false);
                
                // The first rigidbody found in the hierarchy receives the launch velocity.
                Rigidbody rig = (Rigidbody)obj.GetComponentInChildren(typeof(Rigidbody));
                
                if(is_rocket)
                {
                    gre.SetRocket(is_rocket);
                    // The normalized direction is nudged up by 0.03 and then scaled by ThrowSpeed.
                    rig.velocity = (((target_pos-start_pos).normalized) + new Vector3(0f, 0.03f, 0.0f)) * ThrowSpeed;
                }
                else
                {
                    //grenade ball
                    Vector3 dirT = (target_pos - start_pos).normalized;
                    float distanceValue = Vector3.Distance(target_pos,start_pos);
                    // For a distance of 13 this gives Lerp(0.2, 1.25, 0.5) = 0.725, so power is
                    // 0.725 × ThrowSpeed.
                    float distanceValue2 = (Mathf.Lerp(pXMin, pXMax,(distanceValue/pX)));
                    float distanceValue3 = (Mathf.Lerp(pYMin, pYMax,(distanceValue/pY)));
                
                    float power = ThrowSpeed*distanceValue2;   
                
                    // The velocity is the direction plus CorrectPos's 0.36 lift, minus the
                    // distance-based height term, all times power.
                    rig.velocity = (dirT + CorrectPos - new Vector3(0f,distanceValue3,0f)) * power; 
                    rig.AddTorque(5f, 0f, 5f);
                    // The source is hidden only on the grenade path and only when a
                    // Grenade_Remover was found.
                    dynamic_obj.SetActiveRecursively(false);
                }
                
            }
            else
            {
                // Without a Grenade_Remover the projectile gets no damage or velocity settings,
                // and only debug builds report it.
                if(Debug.isDebugBuild){
                    Debug.LogError(" *Grenade_Remover Script is Empty !");
                }
            }
        }
    }   
}
