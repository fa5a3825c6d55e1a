/*
 * Records which of a grid cell's four sides have a wall and keeps a linked WallController in step.
 * Every side setter stores its value and then sends all four flags to wallObject again. wallObject
 * must be assigned before any side is set, because each setter calls through it.
 */
namespace Assets.Scripts.Application.GameMain
{
    using UnityEngine;

    public class GridWall
    {
        private bool _down;
        private bool _left;
        private bool _right;
        private bool _up;
        public WallController wallObject;

        /// <summary>
        /// Sides are passed in the order up, down, left, right.
        /// </summary>
        private void InitializeWall()
        {
            this.wallObject.InitializeWall(this.up, this.down, this.left, this.right);
        }

        public bool down
        {
            get
            {
                return this._down;
            }
            set
            {
                this._down = value;
                this.InitializeWall();
            }
        }

        public bool left
        {
            get
            {
                return this._left;
            }
            set
            {
                this._left = value;
                this.InitializeWall();
            }
        }

        public bool right
        {
            get
            {
                return this._right;
            }
            set
            {
                this._right = value;
                this.InitializeWall();
            }
        }

        public bool up
        {
            get
            {
                return this._up;
            }
            set
            {
                this._up = value;
                this.InitializeWall();
            }
        }
    }
}
