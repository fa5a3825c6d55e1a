/*
 * Sets up one board tile's visuals by hiding the border pieces that face neighbouring cells in the
 * play area. Initialize asks DiscGridController which cells around (x, y) are valid and turns off
 * the edges and corners on those sides. Then it moves the four straight edges out to the tile's
 * parent so they sit last in its child order. The Toggle methods switch the root, stencil and
 * shadow objects on or off at any time.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	public class GridTileController : MonoBehaviour
	{
		public void ToggleRoot(bool toggle)
		{
			this.root.SetActive(toggle);
		}

		public void ToggleStencil(bool toggle)
		{
			this.stencil.SetActive(toggle);
		}

		public void ToggleShadow(bool toggle)
		{
			this.shadow.SetActive(toggle);
		}

		public void InitializeScale(float scale)
		{
			this.root.transform.localScale = Vector3.one * scale;
		}

		public void Initialize(int x, int y, float scale)
		{
			// Tiles outside the valid area are left as they are, scale included.
			if (!GameMainManager.GetInstance().DiscGridController.isValidArea(x, y))
			{
				return;
			}
			this.InitializeScale(scale);
			// Each valid neighbour hides the edge facing it and both corners on that side. For
			// example, with valid cells to the left and below, left, leftup, leftdown, down,
			// rightdown and the shadow go off, leaving right, rightup and up visible.
			if (GameMainManager.GetInstance().DiscGridController.isValidArea(x - 1, y))
			{
				this.left.SetActive(false);
				this.leftup.SetActive(false);
				this.leftdown.SetActive(false);
			}
			if (GameMainManager.GetInstance().DiscGridController.isValidArea(x + 1, y))
			{
				this.right.SetActive(false);
				this.rightup.SetActive(false);
				this.rightdown.SetActive(false);
			}
			if (GameMainManager.GetInstance().DiscGridController.isValidArea(x, y + 1))
			{
				this.up.SetActive(false);
				this.leftup.SetActive(false);
				this.rightup.SetActive(false);
			}
			if (GameMainManager.GetInstance().DiscGridController.isValidArea(x, y - 1))
			{
				this.down.SetActive(false);
				this.leftdown.SetActive(false);
				this.rightdown.SetActive(false);
				// The shadow is hidden only when the cell below is valid.
				this.shadow.SetActive(false);
			}
			// All four edges are moved out even when hidden, while the corners stay children of
			// this tile. Being last among the parent's children puts the edges after the sibling
			// tiles in draw order.
			this.left.transform.SetParent(base.gameObject.transform.parent);
			this.left.transform.SetAsLastSibling();
			this.right.transform.SetParent(base.gameObject.transform.parent);
			this.right.transform.SetAsLastSibling();
			this.up.transform.SetParent(base.gameObject.transform.parent);
			this.up.transform.SetAsLastSibling();
			this.down.transform.SetParent(base.gameObject.transform.parent);
			this.down.transform.SetAsLastSibling();
		}

		[SerializeField]
		private GameObject root;

		[SerializeField]
		private GameObject left;

		[SerializeField]
		private GameObject leftup;

		[SerializeField]
		private GameObject leftdown;

		[SerializeField]
		private GameObject right;

		[SerializeField]
		private GameObject rightup;

		[SerializeField]
		private GameObject rightdown;

		[SerializeField]
		private GameObject up;

		[SerializeField]
		private GameObject down;

		[SerializeField]
		private GameObject stencil;

		[SerializeField]
		private GameObject shadow;
	}
}
