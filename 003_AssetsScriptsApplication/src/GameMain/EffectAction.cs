/*
 * Delegate type for an effect routine that yields its steps for one SkillOrder.
 */
using System.Collections;

namespace Assets.Scripts.Application.GameMain { 
    public delegate System.Collections.IEnumerator EffectAction(SkillOrder order);
}
