/*
 * Holds a background gimmick's grid position, three integer parameters and its type. Subclasses
 * call Initialize and then set Type, and GetOverCell finds the cell that sits at the same grid
 * coordinates.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class BGGimmickBase
    {
        int positionX;
        int positionY;
        BGGimmickType type;

        public int Param1 { get; set; }
        public int Param2 { get; set; }
        public int Param3 { get; set; }

        public virtual BGGimmickType Type
        {
            get { return type; }
            protected set { type = value; }
        }

        public virtual void Initialize(int positionX, int positionY, int param1, int param2, int param3)
        {
            this.positionX = positionX;
            this.positionY = positionY;
            Param1 = param1;
            Param2 = param2;
            Param3 = param3;
        }

        public virtual void RemoveOverCell()
        {
                
        }

        public CellController GetOverCell()
        {
            // Indexes CellGrid with the stored coordinates, so Initialize must run first; until
            // then both fields are zero and the lookup uses (0, 0).
            return GameMainManager.GetInstance().DiscGridController.CellGrid[positionX, positionY];
        }
    }
}
