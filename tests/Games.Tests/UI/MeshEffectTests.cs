/*
 * Tests build a Text, add one of the project's mesh effects (TextGradation, LetterSpacing,
 * UIOutline or CircleOutline) and compare the renderer's mesh before and after. Mesh marks the
 * vertices dirty and reads them back, so each call reflects the effects on the object at that
 * moment. Each glyph gives six vertices, and the index arithmetic below counts in that unit. The
 * language is set per test because LetterSpacing changes the layout only under Japanese.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.UI;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.UI
{
    // The project's mesh effects on a Text, as the UI rebuilds it: the text's glyph quads go through
    // every effect on the object, and the drawn mesh is what they leave.
    public class MeshEffectTests : System.IDisposable
    {
        public MeshEffectTests()
        {
            EngineLoop.Reset();
            // LetterSpacing reads the current language, so the constructor fixes it to Japanese.
            // The English test switches it itself.
            LocalizationManager.SetLanguageAndCode("Japanese", "ja");
        }

        public void Dispose()
        {
            EngineLoop.Reset();
        }

        /// <summary>
        /// Upper-left alignment keeps the first glyph in place, so added spacing shows only as
        /// shifts to the right. Size 20 gives the 10-unit step that the spacing tests expect.
        /// </summary>
        static Text MakeText(string content)
        {
            var go = new GameObject("label", typeof(RectTransform));
            var text = go.AddComponent<Text>();
            text.fontSize = 20;
            text.alignment = TextAnchor.UpperLeft;
            text.text = content;
            return text;
        }

        /// <summary>
        /// Marks the vertices dirty before GetMesh so the read picks up effects added since the
        /// last call.
        /// </summary>
        static List<UIVertex> Mesh(Graphic graphic)
        {
            graphic.SetVerticesDirty();
            var stream = new List<UIVertex>();
            graphic.canvasRenderer.GetMesh(stream);
            return stream;
        }

        [Fact]
        public void TextGradationColoursTheUpperHalfTopAndTheLowerHalfUnder()
        {
            var text = MakeText("AB");
            var gradation = text.gameObject.AddComponent<TextGradation>();
            gradation.topColor = Color.red;
            gradation.underColor = Color.blue;

            var mesh = Mesh(text);

            // center is the midpoint of the mesh's height. A vertex above it must have the top
            // colour, one at or below it the under colour. The count of 12 is 2 glyphs of 6
            // vertices.
            var center = (mesh.Max(v => v.position.y) + mesh.Min(v => v.position.y)) / 2;
            Assert.Equal(12, mesh.Count);
            Assert.All(mesh, v => Assert.Equal(v.position.y > center ? (Color32)Color.red : (Color32)Color.blue, v.color));
        }

        [Fact]
        public void LetterSpacingMovesEachLetterByItsShareOfTheFontSize()
        {
            var text = MakeText("ABC");
            var plain = Mesh(text);
            var spacing = text.gameObject.AddComponent<LetterSpacing>();
            spacing.spacing = 50f;

            var spaced = Mesh(text);

            // 50% of a 20-point font: 10 units a letter, the first letter where it was.
            for (int i = 0; i < plain.Count; i++)
            {
                // i / 6 is the glyph index of vertex i. Vertices 0 to 5 (A) stay put, 6 to 11 (B)
                // move 10 units and 12 to 17 (C) move 20.
                Assert.Equal(plain[i].position.x + 10f * (i / 6), spaced[i].position.x, 3);
                Assert.Equal(plain[i].position.y, spaced[i].position.y);
            }
        }

        [Fact]
        public void LetterSpacingCentersTheWidthItAdds()
        {
            var text = MakeText("ABC");
            text.alignment = TextAnchor.MiddleCenter;
            var plain = Mesh(text);
            text.gameObject.AddComponent<LetterSpacing>().spacing = 50f;

            var spaced = Mesh(text);

            // With centred text the 20 added units are split. A moves left 10, B stays and C moves
            // right 10.
            Assert.Equal(plain[0].position.x - 10f, spaced[0].position.x, 3);
            Assert.Equal(plain[6].position.x, spaced[6].position.x, 3);
            Assert.Equal(plain[12].position.x + 10f, spaced[12].position.x, 3);
        }

        [Fact]
        public void LetterSpacingKeepsTheLayoutOutsideJapanese()
        {
            LocalizationManager.SetLanguageAndCode("English", "en");
            var text = MakeText("ABC");
            var plain = Mesh(text);
            text.gameObject.AddComponent<LetterSpacing>().spacing = 50f;

            // Under English the positions must match the plain layout exactly.
            Assert.Equal(plain.Select(v => v.position), Mesh(text).Select(v => v.position));
        }

        [Fact]
        public void UIOutlineDrawsShiftedCopiesAroundTheTextUnderIt()
        {
            var text = MakeText("A");
            var plain = Mesh(text);
            var outline = text.gameObject.AddComponent<UIOutline>();
            outline.effectDistance = new Vector2(2f, 2f);
            outline.effectColor = Color.black;

            var mesh = Mesh(text);

            // Four copies (up, right, down, left) first, then the text itself on top.
            Assert.Equal(plain.Count * 5, mesh.Count);
            // The last fifth is the original text unshifted. The first copy is moved 2 up and the
            // second 2 right, and all four copies take the outline colour.
            Assert.Equal(plain.Select(v => v.position), mesh.Skip(plain.Count * 4).Select(v => v.position));
            var up = mesh.Take(plain.Count).ToList();
            var right = mesh.Skip(plain.Count).Take(plain.Count).ToList();
            Assert.Equal(plain[0].position + new Vector3(0f, 2f, 0f), up[0].position);
            Assert.Equal(plain[0].position.x + 2f, right[0].position.x, 3);
            Assert.All(mesh.Take(plain.Count * 4), v => Assert.Equal((Color32)Color.black, v.color));
        }

        [Fact]
        public void UIOutlineTintsItsCopiesAlongTheGradientAngle()
        {
            var text = MakeText("A");
            var outline = text.gameObject.AddComponent<UIOutline>();
            outline.effectDistance = new Vector2(2f, 2f);
            outline.effectColor = Color.black;
            outline.GradtionColor = Color.white;
            outline.UseGradaitonType = UIOutline.GradationType.Text;
            outline.Angle = 0f;

            var mesh = Mesh(text);

            // Angle 0 points up: the highest copy vertex takes the gradient colour in full, the
            // lowest keeps the outline colour.
            var copies = mesh.Take(mesh.Count / 5 * 4).ToList();
            // With effectDistance 2, the copies span the glyph's height plus 4, and the gradient
            // runs over that span from black at the bottom to white at the top.
            Assert.Equal((Color32)Color.white, copies.OrderByDescending(v => v.position.y).First().color);
            Assert.Equal((Color32)Color.black, copies.OrderBy(v => v.position.y).First().color);
        }

        [Fact]
        public void CircleOutlineSpreadsItsRingsOutToTheEffectDistance()
        {
            var text = MakeText("A");
            var plain = Mesh(text);
            var outline = text.gameObject.AddComponent<CircleOutline>();
            outline.effectDistance = new Vector2(4f, 4f);

            var mesh = Mesh(text);

            // Two rings of 4 and 6 samples, then the text itself.
            Assert.Equal(plain.Count * 11, mesh.Count);
            Assert.Equal(plain.Select(v => v.position), mesh.Skip(plain.Count * 10).Select(v => v.position));
            // Offset of each of the 10 copies' first vertex from the plain first vertex. The first
            // 4 lie at radius 2, half the effect distance, and the next 6 lie at radius 4.
            var offsets = Enumerable.Range(0, 10).Select(k => mesh[k * plain.Count].position - plain[0].position).ToList();
            Assert.All(offsets.Take(4), o => Assert.Equal(2f, o.magnitude, 3));
            Assert.All(offsets.Skip(4), o => Assert.Equal(4f, o.magnitude, 3));
        }
    }
}
