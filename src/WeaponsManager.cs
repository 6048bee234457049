/*
 * Turns a raycast hit into impact effects and damage. HitGameObject works out which object and tag
 * stand for the hit, spawns that tag's particle through EffectAmountManager when enabled, scales
 * damage by distance and head shots before handing it to ModelHP, and may instantiate a
 * bullet-mark decal. The tag lookups map the same tag strings to prefabs, EFFECTKIND values and
 * reduction numbers. Awake chooses full or low-detail prefabs from the effect level and passes the
 * material prefabs to EffectAmountManager once. Hit ModelHP scripts are kept so
 * updateHPScriptArray can reset their hit flags, Update drains the decal timer, and ThrowWeapson
 * launches a thrown object.
 */
using System;

[System.Serializable]
public class WeaponsManager : global::UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Twenty-one flags here start true. HitGameObject tests a material's flag together with its
    /// prefab before spawning that tag's impact particle, so turning a flag off drops only the
    /// particle. The reduction value, the damage and any bullet mark for that tag are still worked
    /// out as usual. The SetOpen... methods below write these flags, and as public fields they can
    /// also be set on the component.
    /// </summary>
    public bool openWoodEffect = true;
    public bool openMetalEffect = true;
    public bool openConcreteEffect = true;
    public bool openBloodEffect = true;
    public bool openSnowEffect = true;
    public bool openClothEffect = true;
    public bool openGrassEffect = true;
    public bool openRoofEffect = true;
    public bool openStrawEffect = true;
    public bool openTreeEffect = true;
    public bool openWaterEffect = true;
    public bool openWater2Effect = true;
    public bool openLeafEffect = true;
    public bool openDustEffect = true;
    public bool openBambooEffect = true;
    public bool openPaperEffect = true;
    public bool openGlassEffect = true;
    public bool openHelmetEffect = true;
    public bool openPowerUpEffect = true;
    public bool openMedicEffect = true;
    public bool openHelmet2Effect = true;
    /// <summary>
    /// Has no initializer, so it starts false and no bullet mark is ever made until
    /// SetOpenBulletMarkEffect(true) is called. SetOpenAllEffect does not change it.
    /// </summary>
    public bool openBulletMarkEffect;
    /// <summary>
    /// Awake overwrites the seventeen material prefabs from wood to glass through
    /// loadDynamicResource, and the four after them by direct loads, so prefabs assigned on the
    /// component do not survive Awake. A path with no resource leaves its field null; HitGameObject
    /// and Awake test each prefab before using it.
    /// </summary>
    public global::UnityEngine.GameObject woodParticle;
    public global::UnityEngine.GameObject metalParticle;
    public global::UnityEngine.GameObject concreteParticle;
    public global::UnityEngine.GameObject bloodParticle;
    public global::UnityEngine.GameObject snowParticle;
    public global::UnityEngine.GameObject clothParticle;
    public global::UnityEngine.GameObject grassParticle;
    public global::UnityEngine.GameObject roofParticle;
    public global::UnityEngine.GameObject strawParticle;
    public global::UnityEngine.GameObject treeParticle;
    public global::UnityEngine.GameObject waterParticle;
    public global::UnityEngine.GameObject water2Particle;
    public global::UnityEngine.GameObject leafParticle;
    public global::UnityEngine.GameObject dustParticle;
    public global::UnityEngine.GameObject bambooParticle;
    public global::UnityEngine.GameObject paperParticle;
    public global::UnityEngine.GameObject glassParticle;
    public global::UnityEngine.GameObject helmetParticle;
    public global::UnityEngine.GameObject powerUpParticle;
    public global::UnityEngine.GameObject medicParticle;
    public global::UnityEngine.GameObject helmet2Particle;
    /// <summary>
    /// Read once in Awake from ConstInstance; High selects the full prefabs, any other level
    /// selects the "_low" variants.
    /// </summary>
    private Effect_Level effectLevel;
    /// <summary>
    /// Prefab instantiated at the hit point for a bullet mark. It needs a BulletMarks component for
    /// a decal to be generated; without one, debug builds only log an error.
    /// </summary>
    public global::UnityEngine.GameObject bulletMark;
    /// <summary>
    /// Only element 0 is read, by ThrowWeapson, as the prefab to launch. It needs a Grenade_Remover
    /// and a Rigidbody on itself or its children.
    /// </summary>
    public global::UnityEngine.GameObject[] GenerateStuffObject;
    /// <summary>
    /// Base launch speed in units per second. Rockets travel at exactly this speed; thrown objects
    /// use this plus 13 times a height factor between -0.6 and 1.4.
    /// </summary>
    public float ThrowStuffSpeed;
    /// <summary>
    /// Spacing for decals: it starts at 0, Update subtracts each frame's time, a decal is allowed
    /// only while it is below zero, and each new decal sets it back to 0.02 seconds.
    /// clearHPScriptArray sets it to -0.1 so the next hit may leave a mark at once.
    /// </summary>
    private float timerToCreateDecal;
    /// <summary>
    /// ModelHP scripts met by HitGameObject, each stored once, so updateHPScriptArray can reset
    /// their hit flags. Entries are only removed by clearHPScriptArray.
    /// </summary>
    private global::UnityScript.Lang.Array saveHPScriptArray;
    
    public WeaponsManager()
    {
        // Unity writes serialized public field values after construction, so a speed saved on the
        // component replaces this default of 20. The private list is not serialized and starts
        // empty.
        this.ThrowStuffSpeed = (float)20;
        this.saveHPScriptArray = new global::UnityScript.Lang.Array();
    }
    
    /// <summary>
    /// Writes the same value to all 21 material and pickup flags. openBulletMarkEffect is left as
    /// it is and must be set through its own method.
    /// </summary>
    public virtual void SetOpenAllEffect(bool isopen)
    {
        this.SetOpenWoodEffect(isopen);
        this.SetOpenMetalEffect(isopen);
        this.SetOpenConcreteEffect(isopen);
        this.SetOpenBloodEffect(isopen);
        this.SetOpenSnowEffect(isopen);
        this.SetOpenClothEffect(isopen);
        this.SetOpenGrassEffect(isopen);
        this.SetOpenRoofEffect(isopen);
        this.SetOpenStrawEffect(isopen);
        this.SetOpenTreeEffect(isopen);
        this.SetOpenWaterEffect(isopen);
        this.SetOpenWater2Effect(isopen);
        this.SetOpenLeafEffect(isopen);
        this.SetOpenDustEffect(isopen);
        this.SetOpenBambooEffect(isopen);
        this.SetOpenPaperEffect(isopen);
        this.SetOpenGlassEffect(isopen);
        this.SetOpenHelmetEffect(isopen);
        this.SetOpenPowerUpEffect(isopen);
        this.SetOpenMedicEffect(isopen);
        this.SetOpenHelmet2Effect(isopen);
    }
    
    public virtual void SetOpenWoodEffect(bool isopen)
    {
        this.openWoodEffect = isopen;
    }
    
    public virtual void SetOpenMetalEffect(bool isopen)
    {
        this.openMetalEffect = isopen;
    }
    
    public virtual void SetOpenConcreteEffect(bool isopen)
    {
        this.openConcreteEffect = isopen;
    }
    
    public virtual void SetOpenBloodEffect(bool isopen)
    {
        this.openBloodEffect = isopen;
    }
    
    /// <summary>
    /// The only writer of openBulletMarkEffect in this class. HitGameObject also needs a bulletMark
    /// prefab and a decal-making tag before it instantiates a mark.
    /// </summary>
    public virtual void SetOpenBulletMarkEffect(bool isopen)
    {
        this.openBulletMarkEffect = isopen;
    }
    
    public virtual void SetOpenSnowEffect(bool isopen)
    {
        this.openSnowEffect = isopen;
    }
    
    public virtual void SetOpenClothEffect(bool isopen)
    {
        this.openClothEffect = isopen;
    }
    
    public virtual void SetOpenGrassEffect(bool isopen)
    {
        this.openGrassEffect = isopen;
    }
    
    public virtual void SetOpenRoofEffect(bool isopen)
    {
        this.openRoofEffect = isopen;
    }
    
    public virtual void SetOpenStrawEffect(bool isopen)
    {
        this.openStrawEffect = isopen;
    }
    
    public virtual void SetOpenTreeEffect(bool isopen)
    {
        this.openTreeEffect = isopen;
    }
    
    public virtual void SetOpenWaterEffect(bool isopen)
    {
        this.openWaterEffect = isopen;
    }
    
    public virtual void SetOpenWater2Effect(bool isopen)
    {
        this.openWater2Effect = isopen;
    }
    
    public virtual void SetOpenLeafEffect(bool isopen)
    {
        this.openLeafEffect = isopen;
    }
    
    public virtual void SetOpenDustEffect(bool isopen)
    {
        this.openDustEffect = isopen;
    }
    
    public virtual void SetOpenBambooEffect(bool isopen)
    {
        this.openBambooEffect = isopen;
    }
    
    public virtual void SetOpenPaperEffect(bool isopen)
    {
        this.openPaperEffect = isopen;
    }
    
    public virtual void SetOpenGlassEffect(bool isopen)
    {
        this.openGlassEffect = isopen;
    }
    
    public virtual void SetOpenHelmetEffect(bool isopen)
    {
        this.openHelmetEffect = isopen;
    }
    
    public virtual void SetOpenPowerUpEffect(bool isopen)
    {
        this.openPowerUpEffect = isopen;
    }
    
    public virtual void SetOpenMedicEffect(bool isopen)
    {
        this.openMedicEffect = isopen;
    }
    
    public virtual void SetOpenHelmet2Effect(bool isopen)
    {
        this.openHelmet2Effect = isopen;
    }
    
    /// <summary>
    /// Compares against 17 tags, from Tag_Wood to Tag_Glass. Any other value, including null or
    /// Tag_Stop, falls through to the blood prefab. The helmet, power-up, medic and helmet2 prefabs
    /// have no tag here and can only be reached through the EFFECTKIND overload. Example:
    /// "Tag_Water2" gives water2Particle, while "Tag_Stop" gives bloodParticle. The result can be
    /// null if that prefab failed to load.
    /// </summary>
    public virtual global::UnityEngine.GameObject getParticleGO(string tag_name)
    {
        // Starting from blood makes it the fallback. The Tag_Blood branch below returns the same
        // prefab, so blood and unmatched tags cannot be told apart from the result.
        global::UnityEngine.GameObject particleGameObject = this.bloodParticle;
        if (tag_name == "Tag_Wood")
        {
            particleGameObject = this.woodParticle;
        }
        else
        {
            if (tag_name == "Tag_Metal")
            {
                particleGameObject = this.metalParticle;
            }
            else
            {
                if (tag_name == "Tag_Concrete")
                {
                    particleGameObject = this.concreteParticle;
                }
                else
                {
                    if (tag_name == "Tag_Snow")
                    {
                        particleGameObject = this.snowParticle;
                    }
                    else
                    {
                        if (tag_name == "Tag_Blood")
                        {
                            particleGameObject = this.bloodParticle;
                        }
                        else
                        {
                            if (tag_name == "Tag_Cloth")
                            {
                                particleGameObject = this.clothParticle;
                            }
                            else
                            {
                                if (tag_name == "Tag_Grass")
                                {
                                    particleGameObject = this.grassParticle;
                                }
                                else
                                {
                                    if (tag_name == "Tag_Roof")
                                    {
                                        particleGameObject = this.roofParticle;
                                    }
                                    else
                                    {
                                        if (tag_name == "Tag_Straw")
                                        {
                                            particleGameObject = this.strawParticle;
                                        }
                                        else
                                        {
                                            if (tag_name == "Tag_Tree")
                                            {
                                                particleGameObject = this.treeParticle;
                                            }
                                            else
                                            {
                                                if (tag_name == "Tag_Water")
                                                {
                                                    particleGameObject = this.waterParticle;
                                                }
                                                else
                                                {
                                                    if (tag_name == "Tag_Water2")
                                                    {
                                                        particleGameObject = this.water2Particle;
                                                    }
                                                    else
                                                    {
                                                        if (tag_name == "Tag_Leaf")
                                                        {
                                                            particleGameObject = this.leafParticle;
                                                        }
                                                        else
                                                        {
                                                            if (tag_name == "Tag_Dust")
                                                            {
                                                                particleGameObject = this.dustParticle;
                                                            }
                                                            else
                                                            {
                                                                if (tag_name == "Tag_Bamboo")
                                                                {
                                                                    particleGameObject = this.bambooParticle;
                                                                }
                                                                else
                                                                {
                                                                    if (tag_name == "Tag_Paper")
                                                                    {
                                                                        particleGameObject = this.paperParticle;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (tag_name == "Tag_Glass")
                                                                        {
                                                                            particleGameObject = this.glassParticle;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return particleGameObject;
    }
    
    /// <summary>
    /// Covers 21 kinds, the 17 material kinds plus Helmet, PowerUp, Medic and Helmet2. Any other
    /// value, including an integer cast that names no member, returns the blood prefab.
    /// </summary>
    public virtual global::UnityEngine.GameObject getParticleGO(EFFECTKIND _kind)
    {
        global::UnityEngine.GameObject particleGameObject = this.bloodParticle;
        if (_kind == EFFECTKIND.Wood)
        {
            particleGameObject = this.woodParticle;
        }
        else
        {
            if (_kind == EFFECTKIND.Metal)
            {
                particleGameObject = this.metalParticle;
            }
            else
            {
                if (_kind == EFFECTKIND.Concrete)
                {
                    particleGameObject = this.concreteParticle;
                }
                else
                {
                    if (_kind == EFFECTKIND.Snow)
                    {
                        particleGameObject = this.snowParticle;
                    }
                    else
                    {
                        if (_kind == EFFECTKIND.Blood)
                        {
                            particleGameObject = this.bloodParticle;
                        }
                        else
                        {
                            if (_kind == EFFECTKIND.Cloth)
                            {
                                particleGameObject = this.clothParticle;
                            }
                            else
                            {
                                if (_kind == EFFECTKIND.Grass)
                                {
                                    particleGameObject = this.grassParticle;
                                }
                                else
                                {
                                    if (_kind == EFFECTKIND.Roof)
                                    {
                                        particleGameObject = this.roofParticle;
                                    }
                                    else
                                    {
                                        if (_kind == EFFECTKIND.Straw)
                                        {
                                            particleGameObject = this.strawParticle;
                                        }
                                        else
                                        {
                                            if (_kind == EFFECTKIND.Tree)
                                            {
                                                particleGameObject = this.treeParticle;
                                            }
                                            else
                                            {
                                                if (_kind == EFFECTKIND.Water)
                                                {
                                                    particleGameObject = this.waterParticle;
                                                }
                                                else
                                                {
                                                    if (_kind == EFFECTKIND.Water2)
                                                    {
                                                        particleGameObject = this.water2Particle;
                                                    }
                                                    else
                                                    {
                                                        if (_kind == EFFECTKIND.Leaf)
                                                        {
                                                            particleGameObject = this.leafParticle;
                                                        }
                                                        else
                                                        {
                                                            if (_kind == EFFECTKIND.Dust)
                                                            {
                                                                particleGameObject = this.dustParticle;
                                                            }
                                                            else
                                                            {
                                                                if (_kind == EFFECTKIND.Bamboo)
                                                                {
                                                                    particleGameObject = this.bambooParticle;
                                                                }
                                                                else
                                                                {
                                                                    if (_kind == EFFECTKIND.Paper)
                                                                    {
                                                                        particleGameObject = this.paperParticle;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (_kind == EFFECTKIND.Glass)
                                                                        {
                                                                            particleGameObject = this.glassParticle;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (_kind == EFFECTKIND.Helmet)
                                                                            {
                                                                                particleGameObject = this.helmetParticle;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (_kind == EFFECTKIND.PowerUp)
                                                                                {
                                                                                    particleGameObject = this.powerUpParticle;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (_kind == EFFECTKIND.Medic)
                                                                                    {
                                                                                        particleGameObject = this.medicParticle;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (_kind == EFFECTKIND.Helmet2)
                                                                                        {
                                                                                            particleGameObject = this.helmet2Particle;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return particleGameObject;
    }
    
    /// <summary>
    /// Slot i holds the prefab for the value i steps after EFFECTKIND.Wood, so callers index the
    /// array by that offset. Any of the 23 offsets that matches none of the 21 checked kinds gets
    /// the blood prefab through the fallback of getParticleGO.
    /// </summary>
    public virtual global::UnityEngine.GameObject[] getParticleGOs()
    {
        global::UnityEngine.GameObject[] particleGameObjects = new global::UnityEngine.GameObject[23];
        for (int i = 0; i < 23; i++)
        {
            // Casting an integer to an enum in C# never fails, even when no member has that value.
            // Such offsets reach the final else of getParticleGO and come back as blood.
            particleGameObjects[i] = this.getParticleGO((EFFECTKIND)(EFFECTKIND.Wood + i));
        }
        return particleGameObjects;
    }
    
    /// <summary>
    /// Maps the same 17 tags as getParticleGO(string), but an unmatched tag or null yields Metal,
    /// not Blood. Example: "Tag_Stop" gives EFFECTKIND.Metal here, while getParticleGO("Tag_Stop")
    /// gives the blood prefab.
    /// </summary>
    public virtual EFFECTKIND getParticleEffectKind(string tag_name)
    {
        EFFECTKIND kind = EFFECTKIND.Metal;
        if (tag_name == "Tag_Wood")
        {
            kind = EFFECTKIND.Wood;
        }
        else
        {
            if (tag_name == "Tag_Metal")
            {
                kind = EFFECTKIND.Metal;
            }
            else
            {
                if (tag_name == "Tag_Concrete")
                {
                    kind = EFFECTKIND.Concrete;
                }
                else
                {
                    if (tag_name == "Tag_Snow")
                    {
                        kind = EFFECTKIND.Snow;
                    }
                    else
                    {
                        if (tag_name == "Tag_Blood")
                        {
                            kind = EFFECTKIND.Blood;
                        }
                        else
                        {
                            if (tag_name == "Tag_Cloth")
                            {
                                kind = EFFECTKIND.Cloth;
                            }
                            else
                            {
                                if (tag_name == "Tag_Grass")
                                {
                                    kind = EFFECTKIND.Grass;
                                }
                                else
                                {
                                    if (tag_name == "Tag_Roof")
                                    {
                                        kind = EFFECTKIND.Roof;
                                    }
                                    else
                                    {
                                        if (tag_name == "Tag_Straw")
                                        {
                                            kind = EFFECTKIND.Straw;
                                        }
                                        else
                                        {
                                            if (tag_name == "Tag_Tree")
                                            {
                                                kind = EFFECTKIND.Tree;
                                            }
                                            else
                                            {
                                                if (tag_name == "Tag_Water")
                                                {
                                                    kind = EFFECTKIND.Water;
                                                }
                                                else
                                                {
                                                    if (tag_name == "Tag_Water2")
                                                    {
                                                        kind = EFFECTKIND.Water2;
                                                    }
                                                    else
                                                    {
                                                        if (tag_name == "Tag_Leaf")
                                                        {
                                                            kind = EFFECTKIND.Leaf;
                                                        }
                                                        else
                                                        {
                                                            if (tag_name == "Tag_Dust")
                                                            {
                                                                kind = EFFECTKIND.Dust;
                                                            }
                                                            else
                                                            {
                                                                if (tag_name == "Tag_Bamboo")
                                                                {
                                                                    kind = EFFECTKIND.Bamboo;
                                                                }
                                                                else
                                                                {
                                                                    if (tag_name == "Tag_Paper")
                                                                    {
                                                                        kind = EFFECTKIND.Paper;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (tag_name == "Tag_Glass")
                                                                        {
                                                                            kind = EFFECTKIND.Glass;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return kind;
    }
    
    /// <summary>
    /// Takes object and compares through Boo's runtime equality, so callers need not cast. Values:
    /// Cloth and Grass 10; Blood, Straw, Water, Water2, Leaf and Paper 30; Wood 40; Snow, Roof and
    /// Tree 50; Concrete and Bamboo 60; Dust 80; Metal and Glass 100; Tag_Stop 30000. Anything
    /// else, including null, gets the starting 50. Every result is positive. HitGameObject puts
    /// this number in slot 0 of its result.
    /// </summary>
    public virtual int GetColliderReduce(object tag_name)
    {
        int Damage_Reduce = 50;
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Wood"))
        {
            Damage_Reduce = 40;
        }
        else
        {
            if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Blood"))
            {
                Damage_Reduce = 30;
            }
            else
            {
                if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Metal"))
                {
                    Damage_Reduce = 100;
                }
                else
                {
                    if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Concrete"))
                    {
                        Damage_Reduce = 60;
                    }
                    else
                    {
                        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Snow"))
                        {
                            Damage_Reduce = 50;
                        }
                        else
                        {
                            if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Cloth"))
                            {
                                Damage_Reduce = 10;
                            }
                            else
                            {
                                if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Grass"))
                                {
                                    Damage_Reduce = 10;
                                }
                                else
                                {
                                    if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Roof"))
                                    {
                                        Damage_Reduce = 50;
                                    }
                                    else
                                    {
                                        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Straw"))
                                        {
                                            Damage_Reduce = 30;
                                        }
                                        else
                                        {
                                            if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Tree"))
                                            {
                                                Damage_Reduce = 50;
                                            }
                                            else
                                            {
                                                // Water and Water2 share one branch here, while the
                                                // particle and EFFECTKIND lookups keep them apart.
                                                if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Water") || global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Water2"))
                                                {
                                                    Damage_Reduce = 30;
                                                }
                                                else
                                                {
                                                    if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Leaf"))
                                                    {
                                                        Damage_Reduce = 30;
                                                    }
                                                    else
                                                    {
                                                        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Stop"))
                                                        {
                                                            // Tag_Stop appears only in this table. It has no
                                                            // particle and no EFFECTKIND mapping, and its value
                                                            // is far above any other tag's.
                                                            Damage_Reduce = 30000;
                                                        }
                                                        else
                                                        {
                                                            if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Dust"))
                                                            {
                                                                Damage_Reduce = 80;
                                                            }
                                                            else
                                                            {
                                                                if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Bamboo"))
                                                                {
                                                                    Damage_Reduce = 60;
                                                                }
                                                                else
                                                                {
                                                                    if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Paper"))
                                                                    {
                                                                        Damage_Reduce = 30;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tag_name, "Tag_Glass"))
                                                                        {
                                                                            Damage_Reduce = 100;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return Damage_Reduce;
    }
    
    /// <summary>
    /// Returns three ints. Slot 0 is the tag's reduction value, 1 for a named range-target
    /// collider, or 0 after an early exit. Slot 1 is 1 when an Enemy was damaged or the object is
    /// on StageWeapon, Item or DeadObject. Slot 2 is 1 when applyDamage returned true for a non-NPC
    /// target. damage or _boss_damage is picked by ModelHP.isBoss. kinetic and kinetic_reduction
    /// set the distance falloff, and damage_rate and head_damage_rate are multipliers. hit_fly_pow
    /// is passed on and forces a ragdoll at 100 or more.
    /// </summary>
    public virtual int[] HitGameObject(global::UnityEngine.RaycastHit hit, int damage, float kinetic, float kinetic_reduction, float damage_rate, float head_damage_rate, float hit_fly_pow, float _boss_damage)
    {
        var hp = default(ModelHP);
        var bullethole_type = default(HitType);
        bool is_create_decal = false;
        var particleGameObject = default(global::UnityEngine.GameObject);
        // HitPoint = point + normal * -0.02 moves the particle spawn 0.02 units into the surface,
        // against the normal. Example: a hit at (0,1,0) on a floor with normal (0,1,0) spawns at
        // (0,0.98,0). The bullet mark further down uses hit.point without this shift.
        float decalDis = (float)-0.02;
        global::UnityEngine.Vector3 normal = hit.normal;
        global::UnityEngine.Vector3 HitPoint = (hit.point + (hit.normal * decalDis));
        global::UnityEngine.GameObject gameObject = ((global::UnityEngine.GameObject)hit.transform.gameObject);
        int game_object_layer = gameObject.layer;
        global::UnityEngine.Collider hitCollider = hit.collider;
        string collider_tag = null;
        bool root_is_hit = false;
        float Damage_Reduce = 0;
        bool is_head_shot = false;
        bool is_damage_target = false;
        bool is_turn_content_renderer = true;
        // Every early return hands back this array untouched, as three zeros.
        int[] get_return = new int[3];
        string[] nssArray = null;
        // Without a collider, no particle, damage or decal is produced.
        if (hitCollider == null)
        {
            return get_return;
        }
        // Chooses which object's tag, GameObject and layer stand for the hit. A hit on an object
        // without a parent uses its own collider tag. A child normally stands for its root, except
        // in the cases checked below.
        if (!(hit.transform.parent == null))
        {
            string root_tag = hit.transform.root.tag;
            // A root tagged Untagged or MainCamera is not treated as a unit, so the child hit
            // keeps its own collider tag, object and layer.
            if (root_tag == "Untagged" || root_tag == "MainCamera")
            {
                collider_tag = hitCollider.tag;
                gameObject = hit.transform.gameObject;
                game_object_layer = gameObject.layer;
            }
            else
            {
                // A ColliderSet on the hit collider names a main transform. That transform's tag,
                // object and layer describe the hit, which lets a part stand for a body other than
                // its root. root_is_hit is read only in the debug message below.
                global::ColliderSet isColliderSet = hitCollider.GetComponent<ColliderSet>();
                if (isColliderSet != null)
                {
                    global::UnityEngine.Transform BaseObj = isColliderSet.getMainTransform();
                    collider_tag = BaseObj.tag;
                    root_is_hit = true;
                    gameObject = BaseObj.gameObject;
                    game_object_layer = gameObject.layer;
                }
                else
                {
                    // For a RangeTarget child, the tag comes from the collider and the layer is
                    // read from the child before gameObject switches to the root. Swapping these
                    // two steps would pick up the root's layer instead, and the later RangeTarget
                    // checks would then depend on it.
                    if (gameObject.layer == global::UnityEngine.LayerMask.NameToLayer("RangeTarget"))
                    {
                        collider_tag = hitCollider.tag;
                        game_object_layer = gameObject.layer;
                        gameObject = hit.transform.root.gameObject;
                    }
                    else
                    {
                        // Any other child is described fully by its root: tag, object and layer.
                        collider_tag = hit.transform.root.tag;
                        gameObject = hit.transform.root.gameObject;
                        game_object_layer = gameObject.layer;
                    }
                    root_is_hit = true;
                }
            }
        }
        else
        {
            collider_tag = hitCollider.tag;
            gameObject = hit.transform.gameObject;
            game_object_layer = gameObject.layer;
        }
        
        // For Enemy, Hostage and RangeTarget the ModelHP is registered in saveHPScriptArray before
        // its hit flag is read. As a result, a model is registered even on the call that then
        // returns early because it was already hit.
        if (game_object_layer == global::UnityEngine.LayerMask.NameToLayer("Enemy") || game_object_layer == global::UnityEngine.LayerMask.NameToLayer("Hostage") || game_object_layer == global::UnityEngine.LayerMask.NameToLayer("RangeTarget"))
        {
            hp = gameObject.GetComponent<ModelHP>();
            if (hp != null)
            {
                this.addHPScriptArray(hp);
                // While the model's hit flag is set, every further ray on it returns zeros with no
                // particle, damage or decal. This lasts until updateHPScriptArray calls
                // setIsHit(false) on it.
                if (((ModelHP)hp).getIsHit())
                {
                    return get_return;
                }
            }
            else
            {
                // Without a ModelHP, a root named NpcModel returns zeros silently. Any other
                // object only logs in debug builds and carries on with hp still null.
                if (hit.transform.root.name == "NpcModel")
                {
                    return get_return;
                }
                else
                {
                    // Both messages are written only in debug builds. The second lists the
                    // resolved name, the layer, root_is_hit, and the root's tag and name, to
                    // locate the object that lacks ModelHP.
                    if (global::UnityEngine.Debug.isDebugBuild)
                    {
                        global::UnityEngine.Debug.LogError(" *ModelHP Script is Empty !");
                    }
                    if (global::UnityEngine.Debug.isDebugBuild)
                    {
                        global::UnityEngine.Debug.LogError(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(" *name:", ((string)gameObject.transform.name)), " , layer:"), gameObject.layer), " ,root:"), root_is_hit), " ,root tag:"), hit.transform.root.tag), ", root name:"), ((string)hit.transform.root.name))));
                    }
                }
            }
        }
        // IgnoreRaycast objects return zeros before any particle or damage work. A ModelHP found
        // above was still registered, because a model's layer cannot be both.
        if (game_object_layer == global::UnityEngine.LayerMask.NameToLayer("IgnoreRaycast"))
        {
            return get_return;
        }
        else
        {
            // Every branch spawns its tag's particle only when the prefab is set and its flag is
            // on, and passes EFFECTKIND and the prefab to EffectAmountManager.addObject.
            // FromToRotation(forward, normal) turns the particle's forward axis to point out of
            // the surface. Every branch also fetches the reduction value. Only Wood, Roof and Tree
            // (as WOOD) and Paper (as PAPER) ask for a decal.
            if (collider_tag == "Tag_Wood")
            {
                bullethole_type = HitType.WOOD;
                is_create_decal = true;
                // A UnityEngine.Object used as a bool is false when it is null or has been
                // destroyed, so a prefab that failed to load skips the particle here.
                if (this.woodParticle && this.openWoodEffect)
                {
                    particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Wood, ((global::UnityEngine.GameObject)this.woodParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                }
                Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
            }
            else
            {
                // Metal, Concrete, Snow, Blood, Cloth, Grass, Straw, Water, Water2, Leaf, Dust,
                // Bamboo and Glass leave is_create_decal false. These tags never get a bullet
                // mark, even with marks switched on.
                if (collider_tag == "Tag_Metal")
                {
                    if (this.metalParticle && this.openMetalEffect)
                    {
                        particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Metal, ((global::UnityEngine.GameObject)this.metalParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                    }
                    Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                }
                else
                {
                    if (collider_tag == "Tag_Concrete")
                    {
                        if (this.concreteParticle && this.openConcreteEffect)
                        {
                            particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Concrete, ((global::UnityEngine.GameObject)this.concreteParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                        }
                        Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                    }
                    else
                    {
                        if (collider_tag == "Tag_Snow")
                        {
                            if (this.snowParticle && this.openSnowEffect)
                            {
                                particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Snow, ((global::UnityEngine.GameObject)this.snowParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                            }
                            Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                        }
                        else
                        {
                            // Here the blood particle appears only for Tag_Blood itself. The blood
                            // fallback of getParticleGO does not apply in this method.
                            if (collider_tag == "Tag_Blood")
                            {
                                if (this.bloodParticle && this.openBloodEffect)
                                {
                                    particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Blood, ((global::UnityEngine.GameObject)this.bloodParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                }
                                Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                            }
                            else
                            {
                                if (collider_tag == "Tag_Cloth")
                                {
                                    if (this.clothParticle && this.openClothEffect)
                                    {
                                        particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Cloth, ((global::UnityEngine.GameObject)this.clothParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                    }
                                    Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                }
                                else
                                {
                                    if (collider_tag == "Tag_Grass")
                                    {
                                        if (this.grassParticle && this.openGrassEffect)
                                        {
                                            particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Grass, ((global::UnityEngine.GameObject)this.grassParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                        }
                                        Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                    }
                                    else
                                    {
                                        if (collider_tag == "Tag_Roof")
                                        {
                                            // Roof uses the WOOD decal type but its own roof
                                            // particle.
                                            bullethole_type = HitType.WOOD;
                                            is_create_decal = true;
                                            if (this.roofParticle && this.openRoofEffect)
                                            {
                                                particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Roof, ((global::UnityEngine.GameObject)this.roofParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                            }
                                            Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                        }
                                        else
                                        {
                                            if (collider_tag == "Tag_Straw")
                                            {
                                                if (this.strawParticle && this.openStrawEffect)
                                                {
                                                    particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Straw, ((global::UnityEngine.GameObject)this.strawParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                }
                                                Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                            }
                                            else
                                            {
                                                if (collider_tag == "Tag_Tree")
                                                {
                                                    // Tree also uses the WOOD decal type, with the tree
                                                    // particle for the spray.
                                                    bullethole_type = HitType.WOOD;
                                                    is_create_decal = true;
                                                    if (this.treeParticle && this.openTreeEffect)
                                                    {
                                                        particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Tree, ((global::UnityEngine.GameObject)this.treeParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                    }
                                                    Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                }
                                                else
                                                {
                                                    if (collider_tag == "Tag_Water")
                                                    {
                                                        if (this.waterParticle && this.openWaterEffect)
                                                        {
                                                            particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Water, ((global::UnityEngine.GameObject)this.waterParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                        }
                                                        Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                    }
                                                    else
                                                    {
                                                        if (collider_tag == "Tag_Water2")
                                                        {
                                                            if (this.water2Particle && this.openWater2Effect)
                                                            {
                                                                particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Water2, ((global::UnityEngine.GameObject)this.water2Particle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                            }
                                                            Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                        }
                                                        else
                                                        {
                                                            if (collider_tag == "Tag_Leaf")
                                                            {
                                                                if (this.leafParticle && this.openLeafEffect)
                                                                {
                                                                    particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Leaf, ((global::UnityEngine.GameObject)this.leafParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                                }
                                                                Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                            }
                                                            else
                                                            {
                                                                if (collider_tag == "Tag_Dust")
                                                                {
                                                                    if (this.dustParticle && this.openDustEffect)
                                                                    {
                                                                        particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Dust, ((global::UnityEngine.GameObject)this.dustParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                                    }
                                                                    Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                                }
                                                                else
                                                                {
                                                                    if (collider_tag == "Tag_Bamboo")
                                                                    {
                                                                        if (this.bambooParticle && this.openBambooEffect)
                                                                        {
                                                                            particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Bamboo, ((global::UnityEngine.GameObject)this.bambooParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                                        }
                                                                        Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (collider_tag == "Tag_Paper")
                                                                        {
                                                                            // Paper is the only tag that asks for the PAPER
                                                                            // decal type.
                                                                            bullethole_type = HitType.PAPER;
                                                                            is_create_decal = true;
                                                                            if (this.paperParticle && this.openPaperEffect)
                                                                            {
                                                                                particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Paper, ((global::UnityEngine.GameObject)this.paperParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                                            }
                                                                            Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (collider_tag == "Tag_Glass")
                                                                            {
                                                                                if (this.glassParticle && this.openGlassEffect)
                                                                                {
                                                                                    particleGameObject = global::EffectAmountManager.addObject(EFFECTKIND.Glass, ((global::UnityEngine.GameObject)this.glassParticle), HitPoint, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, normal));
                                                                                }
                                                                                Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                                            }
                                                                            else
                                                                            {
                                                                                // An unmatched or null tag spawns nothing and makes
                                                                                // no decal. The reduction comes from
                                                                                // GetColliderReduce: 50 by default, or 30000 for
                                                                                // Tag_Stop.
                                                                                Damage_Reduce = (float)this.GetColliderReduce(collider_tag);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        //==================== 數值 ======================//
        if (game_object_layer == global::UnityEngine.LayerMask.NameToLayer("Enemy") || game_object_layer == global::UnityEngine.LayerMask.NameToLayer("Hostage"))
        {
            // Enemy and Hostage become damage targets. Clearing is_turn_content_renderer means no
            // bullet mark is ever placed on them, even for a decal tag.
            is_damage_target = true;
            is_turn_content_renderer = false;
            // hp is fetched from the same resolved gameObject as the lookup before the tag chain.
            hp = gameObject.GetComponent(typeof(ModelHP)) as ModelHP;
            // Head shots are read from the hit transform's own name, not from the resolved object.
            // Example: "Bip001 Head_1" splits into "Bip001 Head" and "1", so it counts as a head
            // shot. A plain "Bip001 Head" gives one part and does not count.
            nssArray = hit.transform.name.Split(new char[] { '_' });
            if (nssArray.Length > 1 && nssArray[0] == "Bip001 Head")
            {
                is_head_shot = true;
            }
        }
        else
        {
            if (game_object_layer == global::UnityEngine.LayerMask.NameToLayer("StageWeapon"))
            {
                // StageWeapon objects are handed to HitDead and flag slot 1, but they are not
                // damage targets, so ModelHP is never touched for them.
                this.HitDead(gameObject);
                get_return[1] = (int)1;
            }
            else
            {
                if (game_object_layer == global::UnityEngine.LayerMask.NameToLayer("Item") || game_object_layer == global::UnityEngine.LayerMask.NameToLayer("DeadObject"))
                {
                    // Item and DeadObject only flag slot 1. Any particle and decal for their tag
                    // are still handled.
                    get_return[1] = (int)1;
                }
                else
                {
                    if (game_object_layer == global::UnityEngine.LayerMask.NameToLayer("RangeTarget"))
                    {
                        if (global::UnityEngine.Debug.isDebugBuild)
                        {
                            global::UnityEngine.Debug.Log(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("hitGameObject :", gameObject), " hitCollider.transform.name: "), ((string)hitCollider.transform.name))));
                        }
                        // Only a collider whose transform name contains "collider"
                        // (case-sensitive) reads its multiplier from its name. hp comes from the
                        // resolved object, which for a RangeTarget child is the root.
                        if (((string)hitCollider.transform.name).Contains("collider"))
                        {
                            hp = gameObject.GetComponent(typeof(ModelHP)) as ModelHP;
                            nssArray = hitCollider.transform.name.Split(new char[] { '_' });
                            if (nssArray.Length > 1)
                            {
                                // The preset from head_damage_rate is lost if parsing fails,
                                // because int.TryParse writes 0 into its out value on failure.
                                // Example: "collider_3" gives a rate of 3, so the head shot
                                // triples the damage. "collider_x" gives 0, and the damage ends at
                                // 0.
                                int head_rate_ref = (int)head_damage_rate;
                                int.TryParse(((string)nssArray[1]), out head_rate_ref);
                                is_head_shot = true;
                                head_damage_rate = head_rate_ref;
                                is_damage_target = true;
                                // Forces the reduction to 1 for these named colliders. Slot 0 then
                                // returns 1 whatever the tag was, and the damage gate below still
                                // passes.
                                Damage_Reduce = (float)1;
                            }
                        }
                        else
                        {
                            // Without "collider" in its name, only a target object with no
                            // children is damaged. It counts as a head shot at the incoming
                            // head_damage_rate, and its reduction stays the tag's value.
                            if (gameObject.transform.childCount == 0)
                            {
                                hp = gameObject.GetComponent(typeof(ModelHP)) as ModelHP;
                                is_head_shot = true;
                                is_damage_target = true;
                            }
                        }
                    }
                }
            }
        }
        
        // Puts the impact particle on the resolved target's layer. For a RangeTarget child this is
        // the child's layer, kept from the resolution step.
        if (particleGameObject != null)
        {
            particleGameObject.layer = game_object_layer;
        }
        // Damage_Reduce is always positive by now, since every tag value is at least 10 and the
        // range-collider case sets 1. In practice is_damage_target decides.
        if (is_damage_target && Damage_Reduce > 0)
        {
            float total_damage = (float)0;
            // No falloff at exactly 15 units, linear loss beyond that, and a gain when nearer.
            // Example: kinetic 100, reduction 2, distance 25 gives 100 - 2*10 = 80. At distance 5
            // it gives 100 - 2*(-10) = 120.
            float temp_kinetic = (float)(kinetic - (kinetic_reduction * (hit.distance - 15)));
            // When temp_kinetic is zero or negative, total_damage stays 0 here. Example: kinetic
            // 100, reduction 2, distance 70 gives -10, and the floor below then raises the damage
            // to 10.
            if (temp_kinetic > 0)
            {
                // Base damage is scaled by the kinetic ratio. Example: base 50 with temp 80 and
                // kinetic 100 gives 50*80/100 = 40. A boss model uses _boss_damage as the base
                // instead.
                total_damage = ((hp.isBoss ? _boss_damage : damage) * temp_kinetic) / kinetic;
            }
            // The floor of 10 applies before the multipliers. The final damage can still drop
            // below 10, as in 10 * 0.5 = 5 when damage_rate is 0.5.
            if (total_damage < 10)
            {
                total_damage = (float)10;
            }
            // Both branches give the same result: a head shot multiplies by head_damage_rate (at
            // 2, adding the value to itself doubles it), and a body shot multiplies by
            // damage_rate. Example: 40 as a head shot at rate 3 gives 120. As a body shot at
            // damage_rate 1.5 it gives 60.
            if (head_damage_rate == 2)
            {
                total_damage = is_head_shot ? total_damage + total_damage : damage_rate == 1 ? total_damage : total_damage * damage_rate;
            }
            else
            {
                total_damage = is_head_shot ? total_damage * head_damage_rate : damage_rate == 1 ? total_damage : total_damage * damage_rate;
            }
            bool should_ragdoll = false;
            // Values of hit_fly_pow from 100 up also request a ragdoll. The raw value is passed to
            // applyDamage either way.
            if (hit_fly_pow >= 100)
            {
                should_ragdoll = true;
            }
            // Hostage and RangeTarget count as NPC hits and Enemy does not. This decides the
            // second argument of applyDamage and what slots 1 and 2 report.
            bool hit_npc = (game_object_layer == global::UnityEngine.LayerMask.NameToLayer("Hostage") || game_object_layer == global::UnityEngine.LayerMask.NameToLayer("Hostage")) || game_object_layer == global::UnityEngine.LayerMask.NameToLayer("RangeTarget");
            // Passes the final damage, !hit_npc, HeadShot or Gun as the hurt kind, hit_fly_pow, a
            // fixed 0.5, the unshifted hit point and the ragdoll request. Only a true result on a
            // non-NPC target raises slot 2 from 0 to 1.
            if (hp.applyDamage(total_damage, !hit_npc, is_head_shot ? HurtKind.HeadShot : HurtKind.Gun, hit_fly_pow, 0.5f, hit.point, should_ragdoll) && !hit_npc)
            {
                get_return[2] = (int)(get_return[2] + 1);
            }
            get_return[0] = (int)Damage_Reduce;
            // Overwrites slot 1: 1 after damaging an Enemy, 0 after a Hostage or RangeTarget.
            get_return[1] = (int)(hit_npc ? 0 : 1);
            // Damage targets stop here unless the tag asked for a decal. Enemy and Hostage still
            // get no mark later because of is_turn_content_renderer, but a range target tagged
            // Wood, Roof, Tree or Paper can.
            if (!is_create_decal)
            {
                return get_return;
            }
        }
        else
        {
            // Non-damage hits report only the tag's reduction. Slot 1 keeps the 1 set for
            // StageWeapon, Item or DeadObject, and is 0 otherwise.
            get_return[0] = (int)Damage_Reduce;
        }
        
        //==================== 彈孔 ======================//
        
        if (this.timerToCreateDecal < 0)
        {
            // Decals are spaced by the timer that Update drains. At 60 frames per second (about
            // 0.0167 s a frame), a decal sets 0.02, so the next frame still reads about 0.0033 and
            // makes none. The frame after that is below zero, so marks come at most every other
            // frame.
            if (((bool)this.openBulletMarkEffect))
            {
                // The prefab is tested like the particles; a null or destroyed bulletMark skips
                // the decal.
                if (((bool)this.bulletMark))
                {
                    if (is_create_decal)
                    {
                        if (global::UnityEngine.Debug.isDebugBuild)
                        {
                            global::UnityEngine.Debug.Log(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("hitCollider.name:", ((string)hitCollider.transform.name)), " , isCreateDecal:"), is_turn_content_renderer)));
                        }
                        // Also requires the collider's GameObject to be active.
                        // is_turn_content_renderer is false only for Enemy and Hostage targets.
                        if (is_turn_content_renderer && ((global::UnityEngine.GameObject)(hit.collider.gameObject)).active)
                        {
                            // Placed at hit.point, not at the shifted HitPoint. It is rotated so
                            // its forward axis points into the surface, the opposite of the impact
                            // particle. Reusing particleGameObject does not affect the particle,
                            // whose layer was already set.
                            particleGameObject = ((global::UnityEngine.GameObject)global::UnityEngine.Object.Instantiate(((global::UnityEngine.Object)this.bulletMark), hit.point, global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.forward, (-hit.normal))));
                            if (particleGameObject != null)
                            {
                                BulletMarks bulletMarkObject = particleGameObject.GetComponent(typeof(BulletMarks)) as BulletMarks;
                                if (bulletMarkObject != null)
                                {
                                    // Passes the decal type picked in the tag chain and the
                                    // collider's own GameObject, which may differ from the
                                    // resolved target.
                                    bulletMarkObject.GenerateDecal(((HitType)bullethole_type), ((global::UnityEngine.Component)hit.collider).gameObject);
                                }
                                else
                                {
                                    if (global::UnityEngine.Debug.isDebugBuild)
                                    {
                                        global::UnityEngine.Debug.LogError(" *BulletMarks Script is Empty !");
                                    }
                                }
                                // The timer restarts whenever the instance exists, even when it
                                // had no BulletMarks component and no decal was generated.
                                this.timerToCreateDecal = (float)0.02;
                            }
                        }
                    }
                }
            }
        }
        // Reaching here means the decal step ran or was skipped. The slots hold what the damage or
        // non-damage branch wrote.
        return get_return;
    }
    
    /// <summary>
    /// Looks for RemoverBase on this exact object only. An object without one is left unchanged.
    /// </summary>
    public virtual void HitDead(global::UnityEngine.GameObject gameObject)
    {
        RemoverBase removerbase = gameObject.GetComponent(typeof(RemoverBase)) as RemoverBase;
        if (removerbase != null)
        {
            removerbase.HitDead();
        }
    }
    
    /// <summary>
    /// Spawns GenerateStuffObject[0] at outpos facing targetPos, gives its Grenade_Remover the
    /// damage, and sets the Rigidbody's velocity. Rockets fly straight without gravity; other
    /// objects get an upward-biased, height-scaled throw plus spin.
    /// </summary>
    public virtual void ThrowWeapson(global::UnityEngine.Vector3 targetPos, int damage, global::UnityEngine.Vector3 outpos, bool isrocket)
    {
        // A missing prefab only logs in debug builds, and nothing is launched.
        if (this.GenerateStuffObject[(int)0] == null)
        {
            if (global::UnityEngine.Debug.isDebugBuild)
            {
                global::UnityEngine.Debug.LogError(" *GenerateStuffObject[0] GameObject is Empty !");
            }
        }
        else
        {
            global::UnityEngine.GameObject gameWeaponObject = ((global::UnityEngine.GameObject)((global::UnityEngine.GameObject)global::UnityEngine.Object.Instantiate(((global::UnityEngine.Object)this.GenerateStuffObject[(int)0]), outpos, global::UnityEngine.Quaternion.identity)));
            if (gameWeaponObject != null)
            {
                // LookAt turns the spawned object's forward axis toward the target before any
                // velocity is set.
                gameWeaponObject.transform.LookAt(targetPos);
                // GetComponentInChildren searches the object itself and then its children, so the
                // script may sit on the root or on a child.
                Grenade_Remover Grenade_Remover_Script = (((Grenade_Remover)gameWeaponObject.GetComponentInChildren(typeof(Grenade_Remover))) as Grenade_Remover);
                if (Grenade_Remover_Script != null)
                {
                    Grenade_Remover_Script.SetbombDamage(((float)damage));
                    // The Rigidbody is also taken from anywhere in the spawned hierarchy; its
                    // velocity is set directly, so it replaces any prior velocity.
                    global::UnityEngine.Rigidbody rigidBodyObject = (global::UnityEngine.Rigidbody)gameWeaponObject.GetComponentInChildren(typeof(global::UnityEngine.Rigidbody));
                    if (isrocket)
                    {
                        // Rocket mode turns gravity off and moves straight at ThrowStuffSpeed.
                        // Example: at the default of 20, a target 40 units away is reached in 2
                        // seconds.
                        Grenade_Remover_Script.SetRocket(isrocket);
                        rigidBodyObject.useGravity = false;
                        rigidBodyObject.velocity = ((targetPos - outpos).normalized * ((float)ThrowStuffSpeed));
                    }
                    else
                    {
                        // Uses the target's world y, not its height above outpos, clamped to the
                        // range -0.6 to 1.4. Example: y 5 gives 0.5; y 30 gives 3, clamped to 1.4;
                        // y -10 gives -1, clamped to -0.6.
                        float UpAndDown = targetPos.y / 10;
                        if (UpAndDown < (float)-0.6)
                        {
                            UpAndDown = (float)-0.6;
                        }
                        else
                        {
                            if (UpAndDown > (float)1.4)
                            {
                                UpAndDown = (float)1.4;
                            }
                        }
                        // Speed factor = ThrowStuffSpeed + 13 * UpAndDown. Example with speed 20:
                        // 26.5 for y 5, 38.2 at the upper clamp and 12.2 at the lower. The 0.18
                        // lift is added before scaling and the sum is not renormalized, so the
                        // upward part is 0.18 times the factor (4.77 for 26.5).
                        rigidBodyObject.velocity = (((targetPos - outpos).normalized + new global::UnityEngine.Vector3((float)0, (float)0.18, (float)0)) * (((float)ThrowStuffSpeed) + (((float)13) * UpAndDown)));
                        // The spin is about the x and z axes, applied with the default force mode.
                        rigidBodyObject.AddTorque((float)5, (float)0, (float)5);
                    }
                }
                else
                {
                    if (global::UnityEngine.Debug.isDebugBuild)
                    {
                        global::UnityEngine.Debug.LogError(" *Grenade_Remover Script is Empty !");
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Builds each path as "Prefab/particles/WeaponEffect/particle_" + name + suffix. Example:
    /// "_low" gives "particle_wood_low", and water uses "particle_water1". Resources.Load returns
    /// null when no resource matches, and that null is stored. Only these 17 material prefabs take
    /// the suffix; the four pickup prefabs are loaded in Awake without it.
    /// </summary>
    public virtual void loadDynamicResource(string _low_word)
    {
        this.woodParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_wood"), ((string)_low_word)))));
        this.metalParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_metal"), ((string)_low_word)))));
        this.concreteParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_concrete"), ((string)_low_word)))));
        this.bloodParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_blood"), ((string)_low_word)))));
        this.snowParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_snow"), ((string)_low_word)))));
        this.clothParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_cloth"), ((string)_low_word)))));
        this.grassParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_grass"), ((string)_low_word)))));
        this.roofParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_roof"), ((string)_low_word)))));
        this.strawParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_straw"), ((string)_low_word)))));
        this.treeParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_tree"), ((string)_low_word)))));
        this.waterParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_water1"), ((string)_low_word)))));
        this.water2Particle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_water2"), ((string)_low_word)))));
        this.leafParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_leaf"), ((string)_low_word)))));
        this.dustParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_dust"), ((string)_low_word)))));
        this.bambooParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_bamboo"), ((string)_low_word)))));
        this.paperParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_paper"), ((string)_low_word)))));
        this.glassParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_glass"), ((string)_low_word)))));
    }
    
    public virtual void Awake()
    {
        string low_word = null;
        global::UnityEngine.GameObject return_particle_object = null;
        // World position (0,0,30) is where each material prefab is passed to EffectAmountManager
        // during Awake.
        global::UnityEngine.Vector3 offset = new global::UnityEngine.Vector3((float)0, (float)0, (float)30);
        var adosScript = default(AudioDynamicObjectOnStart);
        // Only Effect_Level.High keeps the full prefabs. Every other level appends "_low" to each
        // material prefab path.
        this.effectLevel = ConstInstance.getEffectLevel();
        if (this.effectLevel == Effect_Level.High)
        {
            low_word = string.Empty;
        }
        else
        {
            low_word = "_low";
        }
        this.loadDynamicResource(((string)low_word));
        // These four load the same prefab at every effect level. The power-up field is loaded from
        // "particle_beverages".
        this.helmetParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_helmet"))));
        this.powerUpParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_beverages"))));
        this.medicParticle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_medic"))));
        this.helmet2Particle = ((global::UnityEngine.GameObject)global::UnityEngine.Resources.Load(((string)global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", "particle_helmet_2"))));
        // Each of the 17 loaded material prefabs is passed once to EffectAmountManager.addObject
        // with its EFFECTKIND before any hit happens. The four pickup prefabs are not included.
        // Prefabs that failed to load are skipped by these checks.
        if (this.woodParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Wood, ((global::UnityEngine.GameObject)this.woodParticle), offset, global::UnityEngine.Quaternion.identity);
            // Only at High effect level does the returned object's AudioDynamicObjectOnStart get
            // SetTurnOff(true). At lower levels the returned object is left untouched.
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.metalParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Metal, ((global::UnityEngine.GameObject)this.metalParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.concreteParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Concrete, ((global::UnityEngine.GameObject)this.concreteParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.snowParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Snow, ((global::UnityEngine.GameObject)this.snowParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.bloodParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Blood, ((global::UnityEngine.GameObject)this.bloodParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.clothParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Cloth, ((global::UnityEngine.GameObject)this.clothParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.grassParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Grass, ((global::UnityEngine.GameObject)this.grassParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.roofParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Roof, ((global::UnityEngine.GameObject)this.roofParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.strawParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Straw, ((global::UnityEngine.GameObject)this.strawParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.treeParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Tree, ((global::UnityEngine.GameObject)this.treeParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.waterParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Water, ((global::UnityEngine.GameObject)this.waterParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.water2Particle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Water2, ((global::UnityEngine.GameObject)this.water2Particle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.leafParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Leaf, ((global::UnityEngine.GameObject)this.leafParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.dustParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Dust, ((global::UnityEngine.GameObject)this.dustParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.bambooParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Bamboo, ((global::UnityEngine.GameObject)this.bambooParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.paperParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Paper, ((global::UnityEngine.GameObject)this.paperParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
        if (this.glassParticle)
        {
            return_particle_object = global::EffectAmountManager.addObject(EFFECTKIND.Glass, ((global::UnityEngine.GameObject)this.glassParticle), offset, global::UnityEngine.Quaternion.identity);
            if (low_word == string.Empty)
            {
                adosScript = ((AudioDynamicObjectOnStart)return_particle_object.GetComponent<AudioDynamicObjectOnStart>());
                if (adosScript != null)
                {
                    adosScript.SetTurnOff(true);
                }
            }
        }
    }
    
    public virtual void Start()
    {
    }
    
    /// <summary>
    /// The timer keeps falling without a lower bound while no decal is made. A mark resets it to
    /// 0.02, and clearHPScriptArray resets it to -0.1.
    /// </summary>
    public virtual void Update()
    {
        this.timerToCreateDecal -= global::UnityEngine.Time.deltaTime;
    }
    
    /// <summary>
    /// Linear scan using Boo's runtime equality, so adding the same ModelHP twice keeps one entry.
    /// Each call costs time proportional to the list length.
    /// </summary>
    public virtual void addHPScriptArray(ModelHP _obj)
    {
        int i = 0;
        bool enable_to_add = true;
        while (i < this.saveHPScriptArray.length)
        {
            if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(((ModelHP)this.saveHPScriptArray[i]), ((ModelHP)_obj)))
            {
                enable_to_add = false;
                break;
            }
            i++;
        }
        if (enable_to_add)
        {
            this.saveHPScriptArray.Add(((ModelHP)_obj));
        }
    }
    
    /// <summary>
    /// Empties the list, so later flag resets reach only models hit after this call. It also sets
    /// the decal timer to -0.1, so the very next hit may place a mark without waiting for Update.
    /// </summary>
    public virtual void clearHPScriptArray()
    {
        ((global::System.Collections.CollectionBase)this.saveHPScriptArray).Clear();
        this.timerToCreateDecal = (float)-0.1;
    }
    
    /// <summary>
    /// Clears the hit flag on every stored ModelHP that still converts to true; Unity objects
    /// convert to false once destroyed, so those are skipped. Entries are not removed. Between two
    /// calls, HitGameObject processes each registered model only until its flag is set.
    /// </summary>
    public virtual void updateHPScriptArray()
    {
        for (int i = (int)0; i < this.saveHPScriptArray.length; i++)
        {
            if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(((ModelHP)this.saveHPScriptArray[i])))
            {
                ModelHP hp = ((ModelHP)this.saveHPScriptArray[i]) as ModelHP;
                ((ModelHP)hp).setIsHit(false);
            }
        }
    }
}
