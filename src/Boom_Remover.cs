/*
 * Runs a one-shot explosion on the object's first Update. It collects the colliders on layerMask
 * inside a sphere, then routes each one by layer: hostage, enemy or range target, weapon, item, or
 * the player's spine collider. Depending on the route it applies distance-scaled damage or flash
 * time, destroys weapons, or reports item pickups. Normal and BigBomb blasts also push any
 * rigidbody they find. Player damage and the count of damaged targets build up during the loop and
 * are sent once afterwards to the game controller and the combo counter. The object then destroys
 * itself removeTime seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class Boom_Remover : MonoBehaviour
{
  //폭발시 주변에 무언가 있으면

  public int removeTime=5;

  public int power = 200;//폭발시 충격 계수

  public float radius = 3.5f;//주변 폭발 영향을 주는 범위

  public float bombDamage = 100.0f;//폭발 데미지


  /// <summary>
  /// Peak damage for Enemy and RangeTarget hits; BigBomb applies it unscaled at any distance.
  /// </summary>
  public float bombEnemyDamage= 50;
  /// <summary>
  /// Lower end of every distance Lerp below; none of the setters here change it, so it keeps its
  /// default of 0 unless assigned elsewhere.
  /// </summary>
  [HideInInspector]public float bombDamageMin;

  /// <summary>
  /// Only gates the combo-kill update after the loop; enemies are damaged whatever its value.
  /// </summary>
  public bool CanHitEnemy = true;

  public LayerMask layerMask;    	//감지 하고자하는 레이어와 게임 객체의 레이어를 비교한다.

  public BOOMKIND boomKind;

  /// <summary>
  /// Set on the first Update so Boom runs a single time.
  /// </summary>
  private bool isRun;

  /// <summary>
  /// Boss multiplier: a computed 50 becomes 15.
  /// </summary>
  private float damageReduction = 0.3f;   //줄일 데미지의 양



  /// <summary>
  /// Boom runs on this object's first Update, so these setters only change the blast when called
  /// before that frame.
  /// </summary>
  public virtual void SetbombDamage(float damages)
  {
      bombDamage = damages;
  }

  public virtual void SetbombEnemyDamage(float damages)
  {
      bombEnemyDamage = damages;
  }

  public virtual void SetbombRadius(float rad)
  {
      radius = rad;
  }

  public virtual void SetCanHitEnemy(bool can)
  {
      CanHitEnemy = can;
  }

  public virtual void Boom()
  {
      // Constant true, used as the comparand for the hostage check and the applyDamage results.
      bool ig = true;

      //특정 레이어에 속한 게임 객체만 감지하기 위해 감지를 원하는 레이어의 값을 비트 연산하여 만들어진 값.
      Collider[] Overlap = Physics.OverlapSphere(transform.position, radius , layerMask);

      Rigidbody rig=null;

      float distance = 0;
      float powerCalcu = 0;

      float bombDamHero = 0;

      int hitEnemyCnt = 0;

      ModelHP modelHP = null;

      bool isHostage;

      GameControlBase gc =null;
      // The controller is fetched only for positive bombDamage; with zero or negative damage, item
      // hits and player damage are both skipped because gc stays null.
      if(bombDamage>0) gc = ConstInstance.gameControl;

      AI_Base ai_cs=null;

      bool isHitItem = false;

      if (Overlap != null)	 //주변에 수류탄이 폭발할 만한 무언가 있으면
      {
          int i;
          for (i=0; i < Overlap.Length ; i++)
          {   
              Collider o = Overlap[i];

              GameObject hitObj = o.gameObject;
              int hitObjLayer = hitObj.layer;
              string hitObjTag = hitObj.tag;


              // The hostage test uses the collider's own layer, before any ColliderSet redirect
              // below.
              if (hitObjLayer == LayerMask.NameToLayer("Hostage"))
              {
                  isHostage = true;
              }
              else
              {
                  isHostage = false;
              }
              // A ColliderSet part stands in for its main transform: tag, object and layer are
              // re-read from it, so the routing and damage below target the owner.
              ColliderSet cs = o.GetComponent<ColliderSet>();
              if(cs != null){
                  Transform t = cs.getMainTransform();
                  hitObjTag = t.tag;
                  hitObj = t.gameObject;
                  hitObjLayer = hitObj.layer;
              }

              
              // Hostages take bombDamage, not bombEnemyDamage, skip the getIsHit check and pass
              // false to applyDamage; a true result still adds to hitEnemyCnt.
              if (isHostage == ig)
              {
                  if (hitObjTag != "Untagged")
                  {
                      modelHP = (ModelHP)hitObj.GetComponent(typeof(ModelHP));

                      if (modelHP)
                      {
                          distance = Vector3.Distance(transform.position, hitObj.transform.position);        //주변 오브젝트와의 거리

                          // Example falloff: radius 3.5, distance 1.4 gives t = 2.1 / 3.5 = 0.6,
                          // so with bombDamageMin at 0 and bombDamage 100 the hit is 60; at the
                          // centre t is 1.
                          bombDamHero = Mathf.Lerp(bombDamageMin,bombDamage,(Mathf.Abs(radius-distance)/radius));   //거리에 따른 적의 데미지 계산
                          // DO EXPLOSION DAMAGE
                          if(boomKind == BOOMKIND.Flash){
                              // Flash blasts deal no damage; the Lerp value becomes the flash
                              // time, and only for targets with hp above 0 that carry an AI_Base.
                              if(modelHP.hp>0){
                                  ai_cs = hitObj.GetComponent(typeof(AI_Base)) as AI_Base;
                                  if(ai_cs){
                                      ai_cs.setFlashTime(bombDamHero);
                                  }
                              }
                          }else{
                              if (modelHP.applyDamage(bombDamHero, false, HurtKind.GrenadeBomb, (float)power, this.radius, this.transform.position, false) == ig)
                              {
                                  hitEnemyCnt++;
                              }
                          }
                      }
                  }
              }
              else if (hitObjLayer == LayerMask.NameToLayer("Enemy") ||hitObjLayer == LayerMask.NameToLayer("RangeTarget") )	//적중
              {
                  // Enemy and RangeTarget matching uses the layer after any ColliderSet redirect,
                  // so a part collider routes by its owner's layer.
                  if(Debug.isDebugBuild) Debug.Log(" **Enemy - name:"+o.transform.root.name+" , collider name:"+o.name+" ,  Tag:"+hitObjTag);

                  if (hitObjTag != "Untagged")                          // Has no Tag?  <<---NO MORE CHECK
                  {
                      modelHP = (ModelHP)hitObj.GetComponent(typeof(ModelHP));     // Has NO Health?
                      // Enemies whose getIsHit is already true get neither damage nor flash.
                      if(modelHP && modelHP.getIsHit() == false){

                          distance = Vector3.Distance(transform.position, hitObj.transform.position);        //주변 오브젝트와의 거리
                          // BigBomb ignores distance and deals full bombEnemyDamage; other kinds
                          // use the same falloff as hostages, but scaled from bombEnemyDamage.
                          if(boomKind == BOOMKIND.BigBomb){
                          		bombDamHero = this.bombEnemyDamage;
                          }else{
                          	bombDamHero = Mathf.Lerp(bombDamageMin, bombEnemyDamage, (Mathf.Abs(radius - distance) / radius));   //거리에 따른 적의 데미지 계산
                          }
                     		if(Debug.isDebugBuild) Debug.Log(" ****Enemy - name:" + o.name + " , damages : " + bombDamHero + " , radius :" + radius + " , distance:" + distance);
                     		
                          // DO EXPLOSION DAMAGE  
                          if(boomKind == BOOMKIND.Flash){
                              if(modelHP.hp>0){
                                  ai_cs = hitObj.GetComponent(typeof(AI_Base)) as AI_Base;
                                  if(ai_cs){
                                      ai_cs.setFlashTime(bombDamHero);
                                  }
                              }
                          }else{
                              // The boss cut comes after the BigBomb/Lerp choice, so it applies to
                              // both: a computed 40 becomes 12.
                              if(modelHP.isBoss){
                                  if(Debug.isDebugBuild) Debug.Log("** damageReduction : "+damageReduction+", damages  : "+bombDamHero);
                                  bombDamHero *= damageReduction;  //계산된 데미지에서 보스 데미지 감소 비율만큼 감소
                                  if(Debug.isDebugBuild) Debug.Log("** bombEnemyDamage : "+bombEnemyDamage+", damages  : "+bombDamHero);
                              }


                              // true is passed here where hostages pass false; a true result adds
                              // one to the combo count.
                              if (modelHP.applyDamage(bombDamHero, true, HurtKind.GrenadeBomb, (float)power, this.radius, this.transform.position, false) == ig)
                              {
                                  hitEnemyCnt++;
                              }
                          }
                      }
                  }
                  else if (o.transform.root != null)
                  {
                      // Untagged enemy colliders fall back to the hierarchy root, using its
                      // ModelHP and position with the same BigBomb, Flash and boss rules as the
                      // tagged path.
                      GameObject roothitObj = o.transform.root.gameObject;

                      modelHP = (ModelHP)roothitObj.GetComponent(typeof(ModelHP));

                      if (modelHP && modelHP.getIsHit() == false)
                      {
                          distance = Vector3.Distance(transform.position, roothitObj.transform.position);        //주변 오브젝트와의 거리
                          if(boomKind == BOOMKIND.BigBomb){
                              		bombDamHero = this.bombEnemyDamage;
                          }else{
                          		bombDamHero = Mathf.Lerp(bombDamageMin, bombEnemyDamage, (Mathf.Abs(radius - distance) / radius));   //거리에 따른 적의 데미지 계산
                          }
                          // DO EXPLOSION DAMAGE  
                          if(boomKind == BOOMKIND.Flash){
                              if(modelHP.hp>0){
                                  ai_cs = roothitObj.GetComponent(typeof(AI_Base)) as AI_Base;
                                  if(ai_cs){
                                      ai_cs.setFlashTime(bombDamHero);
                                  }
                              }
                          }else{
                              if(modelHP.isBoss){
                                  bombDamHero *= damageReduction;  //계산된 데미지에서 보스 데미지 감소 비율만큼 감소
                                  if(Debug.isDebugBuild) Debug.Log("** bombEnemyDamage : "+bombEnemyDamage+", damages  : "+bombDamHero);
                              }
                              if (modelHP.applyDamage(bombDamHero, true, HurtKind.GrenadeBomb, (float)power, this.radius, this.transform.position, false) == ig)
                              {
                                  hitEnemyCnt++;
                              }
                          }
                      }
                  }
              }
              else if (hitObjLayer == LayerMask.NameToLayer("StageWeapon") || hitObjLayer == LayerMask.NameToLayer("PlayerWeapon") )	//적중
              {
                  // Only Normal and BigBomb blasts destroy weapon-layer objects through HitDead;
                  // Flash leaves them.
                  if (boomKind == BOOMKIND.Normal || boomKind == BOOMKIND.BigBomb)
                  {
                      RemoverBase remBase = hitObj.GetComponent(typeof(RemoverBase)) as RemoverBase;
                      
                      if (remBase != null)
                      {
                          remBase.HitDead();
                      }
                  }
              }
              else if (hitObjLayer == LayerMask.NameToLayer("Item"))
              {
                  if (boomKind == BOOMKIND.Normal || boomKind == BOOMKIND.BigBomb)
                  {
                      ItemHandler mib = null;

                      mib = (ItemHandler)hitObj.GetComponent(typeof(ItemHandler));

                      // Items need both an ItemHandler and the controller; the result of setHit,
                      // the object and its money go to gc.hitItem.
                      if (mib != null && gc!=null)
                      {
                          gc.hitItem( mib.setHit(), mib.gameObject , mib.GetMoney() );

                          // isHitItem limits the pickup sound to the first item of this blast,
                          // however many items are hit.
                          if(!isHitItem){
                            isHitItem = true;
                            AudioDynamicObject ado = hitObj.GetComponent("AudioDynamicObject") as AudioDynamicObject;
                            if(ado != null){
                              ado.PlaySound();
                            }
                          }


                      }
                  }
              }
              else if (hitObjLayer == LayerMask.NameToLayer("Player") && o.name == "Bip001 Spine")
              {
                  // Only the player's collider named Bip001 Spine counts, so a multi-collider
                  // player is damaged once; if several match, the last one's value is kept.
                  distance = Vector3.Distance(transform.position, hitObj.transform.position);        //주변 오브젝트와의 거리
                  powerCalcu = Mathf.Lerp(bombDamageMin, bombDamage, (Mathf.Abs(radius - distance) / radius));   //거리에 따른 캐릭터의 데미지 계산
              }

              // Runs for every overlapped collider whatever its layer branch, pushing the
              // rigidbody of the possibly redirected object; the 3.0 upwards modifier makes the
              // push lift.
              if (boomKind == BOOMKIND.Normal || boomKind == BOOMKIND.BigBomb)
              {

                  rig = null;
                  rig = hitObj.rigidbody;

                  if (rig != null)
                  {
                      rig.AddExplosionForce(power, transform.position, radius, 3.0F);
                  }
              }

          }

          // 폭발 데미지(사망)
          if (powerCalcu>0 && gc != null)
          {
              // Player damage is applied once, after the loop, and only when it is positive and a
              // controller was fetched.
              gc.applyDamage(powerCalcu);//Hero!
          }

          if (CanHitEnemy && hitEnemyCnt > 0)
          {
              // hitEnemyCnt also includes hostages whose applyDamage returned true.
              ConstInstance.updateBombComboKill(hitEnemyCnt);
          }
      }

      // Scheduled whether or not anything was hit.
      Destroy(gameObject , (float)removeTime);
    }
    
    public virtual void Update()
    {
        // isRun keeps the blast from repeating on later frames.
        if (isRun == false)
        {
            isRun = true;
            Boom();
        }
    }

  public virtual  void  Main (){
  }


}
