using UnityEngine;
using Quanonia;

namespace Assets.Scripts.Application.GameMain 
{
	/// <summary>
	/// Solid ameba cell of behaviour.
	/// 
	/// アメーバ繁殖機能の無いアメーバギミック.
	/// </summary>
	public class SolidAmebaCellBehaviour : AmebaCellBehaviour 
	{
        /// <summary>
        /// Everything else is inherited from AmebaCellBehaviour; only movement is switched off.
        /// </summary>
        public override bool Movable()
        {
            return false;
        }
    }
}
