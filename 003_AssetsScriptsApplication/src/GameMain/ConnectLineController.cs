/*
 * Draws a segment from one cell to the next link in a chain. Each link stays on its cell and turns
 * toward its successor. Its line is stretched to the distance between them and centered halfway.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class ConnectLineController : MonoBehaviour
    {
        [SerializeField]
        GameObject line;

        ConnectLineController next;
        CellController cell;

        float ratio = 297.8909f;

        public void Initialize(CellController cell)
        {
            line.gameObject.SetActive(false);

            this.cell = cell;
            transform.position = this.cell.transform.position;
        }

        public void SetNext(ConnectLineController next)
        {
            this.next = next;

            if (next != null)
            {
                // Making the successor the first sibling draws it before this link among its
                // siblings.
                next.transform.SetAsFirstSibling();
                UpdateLine();
            }

            line.gameObject.SetActive(this.next != null);
        }

        void UpdateLine()
        {
            var direction = next.transform.position - transform.position;
            // A small diagonal offset keeps the direction non-zero when both points coincide.
            direction += (Vector3.up + Vector3.right) * 0.01f; // 微補正

            transform.right = direction;

            var scale = line.transform.localScale;
            scale.x = direction.magnitude * ratio;
            line.transform.localScale = scale;

            line.transform.position = (next.transform.position + transform.position) / 2;
        }

        void Update()
        {
            if (next != null)
            {
                UpdateLine();
                // Redraws every frame while linked and follows the cell; with no successor it
                // neither redraws nor moves.
                transform.position = cell.transform.position;
            }
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
            cell = null;
        }
    }
}
