/*
 * Calls ModifiedShadow's ApplyShadow once per sample point on several concentric elliptical rings
 * around the graphic, passing effectColor and an offset. Ring j of circleCount lies at
 * effectDistance times j/circleCount and uses firstSample plus (j-1)*sampleIncrement evenly spaced
 * angles. Each property setter clamps its value and marks the graphic's vertices dirty.
 */
using UnityEngine;
using System.Collections.Generic;

public class CircleOutline : ModifiedShadow
{
    [SerializeField]
    private int m_circleCount = 2;

    [SerializeField]
    private int m_firstSample = 4;

    [SerializeField]
    private int m_sampleIncrement = 2;

    public int circleCount
    {
        get { return m_circleCount; }
        set
        {
            m_circleCount = Mathf.Max( value, 1 );
            if( graphic != null ){
                graphic.SetVerticesDirty();
            }
        }
    }

    public int firstSample
    {
        get { return m_firstSample; }
        set
        {
            m_firstSample = Mathf.Max( value, 2 );
            if( graphic != null ){
                graphic.SetVerticesDirty();
            }
        }
    }

    public int sampleIncrement
    {
        get { return m_sampleIncrement; }
        set
        {
            m_sampleIncrement = Mathf.Max( value, 1 );
            if( graphic != null ){
                graphic.SetVerticesDirty();
            }
        }
    }

    public override void ModifyVertices( List<UIVertex> verts ){
        if( !IsActive() ){
            return;
        }

        // Total samples over all rings form an arithmetic series: with the defaults 2, 4, 2 this
        // gives (8 + 2) * 2 / 2 = 10 (4 + 6), so capacity becomes 11 times the original vertex
        // count.
        int minVertexCount = (m_firstSample * 2 + m_sampleIncrement * (m_circleCount - 1)) * m_circleCount / 2;
        verts.Capacity = verts.Count * (minVertexCount + 1);

        int start = verts.Count;

        int end = 0;

        int sample = m_firstSample;

        Vector2 m_EffectDistanceScaled = new Vector2 (
            effectDistance.x / circleCount,
            effectDistance.y / circleCount
         );

        // Shadow vertices generation
        for( int j = 1; j <= m_circleCount; j++ ){
            float x = m_EffectDistanceScaled.x * j;
            float y = m_EffectDistanceScaled.y * j;

            float delta = 2 * Mathf.PI / sample;
            // Odd rings start half a step round, for example 45 degrees for ring 1's four samples,
            // while even rings start at 0.
            float angle = j % 2 * delta * 0.5f;

            for (int i = 0; i < sample; i++){
        	    float cos = Mathf.Cos (angle);
        	    float sin = Mathf.Sin (angle);

                // end and index advance by the original vertex count on each sample, so successive
                // calls pass 0..N, N..2N and so on.
                int index = end + start;
                ApplyShadow( verts, effectColor, end, index , x * cos, y * sin );

                end = index;
                angle += delta;
            }

            sample += m_sampleIncrement;
        }
    }
}
