/*
 * Widens the gaps between the characters of a sibling Text component, but only while the
 * localization language code is "ja". ModifyMesh pulls the mesh out as a triangle list and hands
 * it to ModifyVertices. ModifyVertices shifts each character's six vertices right by spacing
 * percent of the font size times the character's index in its line, minus an alignment offset.
 * ModifyMesh then rebuilds the mesh from the shifted list.
 */
namespace UnityEngine.UI
{
    using System.Collections.Generic;

    [AddComponentMenu( "UI/Effects/Letter Spacing", 14 )]
    public class LetterSpacing : BaseMeshEffect
    {
        [SerializeField]
        private float m_spacing = 0;

        protected LetterSpacing()
        {
        }

        /// <summary>
        /// Spacing of letters. Percentage of font size.
        /// </summary>
        public float spacing
        {
            get { return m_spacing; }
            set
            {
                // Equal values return early, so the mesh is not rebuilt when nothing has changed.
                if( Mathf.Approximately( m_spacing, value ) )
                {
                    return;
                }

                m_spacing = value;

                if( graphic != null )
                {
                    graphic.SetVerticesDirty();
                }
            }
        }

        public void ModifyVertices( List<UIVertex> verts )
        {
            if( !IsActive() )
            {
                return;
            }

            // Any other language code leaves the vertices untouched.
            if( !I2.Loc.LocalizationManager.CurrentLanguageCode.Equals( "ja" ) )
            {
                return;
            }

            var text = GetComponent<Text>();

            if( text == null )
            {
                Debug.LogWarning( "LetterSpacing: Missing Text component" );
                return;
            }

            string[] lines = text.text.Split( '\n' );
            // spacing is a percentage of fontSize: spacing 10 with fontSize 40 gives 4 units per
            // character.
            float kerning = spacing * text.fontSize / (float)100;
            float alignmentFactor = 0;
            int characterCount = 0;
            UIVertex vertex;
            Vector3 moveAmt;

            // Left anchors keep the line start fixed, center anchors spread both ways, and right
            // anchors keep the line end fixed.
            switch( text.alignment )
            {
                case TextAnchor.UpperLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.LowerLeft:
                    alignmentFactor = 0f;
                    break;
                case TextAnchor.UpperCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.LowerCenter:
                    alignmentFactor = 0.5f;
                    break;
                case TextAnchor.UpperRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.LowerRight:
                    alignmentFactor = 1f;
                    break;
            }


            for( int lineCounter = 0; lineCounter < lines.Length; lineCounter++ )
            {
                string s = lines[ lineCounter ];

                // Pulls the line back by its aligned share of the added width: a centered
                // 5-character line with kerning 4 gets offset 8, so its characters move -8, -4, 0,
                // 4 and 8.
                float lineOffset = (s.Length - 1) * kerning * alignmentFactor;


                for( int charCounter = 0; charCounter < s.Length; charCounter++ )
                {
                    // Each character owns six consecutive vertices, two triangles, in the stream
                    // produced by GetUIVertexStream.
                    var i = characterCount * 6;
                    var i1 = (characterCount * 6) + 1;
                    var i2 = (characterCount * 6) + 2;

                    var i3 = (characterCount * 6) + 3;
                    var i4 = (characterCount * 6) + 4;
                    var i5 = (characterCount * 6) + 5;

                    // Once index i3 passes the end of the list the method returns, leaving any
                    // later characters unmoved.
                    if( i3 > verts.Count - 1 )
                    {
                        return;
                    }

                    // UIVertex is a struct, so each copy is changed and then written back into the
                    // list.
                    var vert1 = verts[ i ];
                    var vert2 = verts[ i1 ];
                    var vert3 = verts[ i2 ];

                    var vert4 = verts[ i3 ];
                    var vert5 = verts[ i4 ];
                    var vert6 = verts[ i5 ];

                    moveAmt = Vector3.right * (kerning * charCounter - lineOffset);

                    vert1.position += moveAmt;
                    vert2.position += moveAmt;
                    vert3.position += moveAmt;

                    vert4.position += moveAmt;
                    vert5.position += moveAmt;
                    vert6.position += moveAmt;

                    verts[ i ] = vert1;
                    verts[ i1 ] = vert2;
                    verts[ i2 ] = vert3;

                    verts[ i3 ] = vert4;
                    verts[ i4 ] = vert5;
                    verts[ i5 ] = vert6;


                    characterCount++;
                }

                // Skips one six-vertex slot for the newline that ended the line, so the next
                // line's indices stay aligned.
                characterCount++;
            }
        }

        public override void ModifyMesh( VertexHelper vh )
        {
            if( !IsActive() )
            {
                return;
            }

            List<UIVertex> vertexList = Utage.ListPool<UIVertex>.Get();
            // Expands the indexed mesh into a flat triangle list that ModifyVertices can index by
            // character.
            vh.GetUIVertexStream( vertexList );
            ModifyVertices( vertexList );
            // Clearing first keeps the old geometry from remaining beside the rebuilt triangles;
            // the pooled list is released only after it has been added.
            vh.Clear();
            vh.AddUIVertexTriangleStream( vertexList );
            Utage.ListPool<UIVertex>.Release( vertexList );
        }
    }
}
