/*
 * Reports NPCs and hostages entering or leaving this trigger to the AI_Base on their parent
 * object, together with which side the trigger is on.
 */
using System;
using UnityEngine;

[Serializable]
public class AttackColliderDetect : MonoBehaviour
{
    public bool isLeft;

    public virtual void checkAttackStatus(Collider other, Boolean Enter)
    {
        AI_Base _ai = (AI_Base)other.transform.parent.gameObject.GetComponent(typeof(AI_Base)) as AI_Base;

        // Returns without doing anything if the parent object has no AI_Base.
        if (!(bool)_ai)
        {
            return;
        }
        if (Enter)
        {
            _ai.setAttack(true, isLeft);
        }
        else
        {
            _ai.setAttack(false, isLeft);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "NPC" || other.tag == "Hostage")
        {
            checkAttackStatus(other, true);
        }


    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "NPC" || other.tag == "Hostage")
        {
            checkAttackStatus(other, false);
        }
    }

}
