/*
 * Edge-of-view radar markers. Any code can call AddBlip during a frame to queue a world position
 * and a colour. Update moves that queue into the set OnGUI draws. OnGUI clamps each blip's screen
 * position into Impulse1UIButtons.r_Radar and draws it only if clamping was needed. The blips
 * blink while nobody has been rescued.
 */
using UnityEngine;
using System.Collections.Generic;

public class RadarBlip
{
    public Vector3 worldPosition;
    public Color color;
}


public class RadarSystem : MonoBehaviour
{
	/// <summary>
	/// The radar is hidden only while both phases are in their first half at the same time, at 0.2
	/// and 3.5 cycles per second.
	/// </summary>
	const float FlashRate1=0.2f;        //<--flash both sums to no flash
	const float FlashRate2=3.5f;        //<--

    static List<RadarBlip> wip;
    static List<RadarBlip> final;

    Texture2D t2d_radarblip1;

    //specify the worldspace position to emit a blip
    public static void AddBlip(Vector3 worldPosition,Color color)
    {
        // Blips are dropped until Start has created the lists.
        if(wip==null) return;
        RadarBlip rb=new RadarBlip();
        rb.worldPosition=worldPosition;
        rb.color=color;
        wip.Add(rb);
    }

    void Start()
    {
        wip=new List<RadarBlip>();
        final=new List<RadarBlip>();

        t2d_radarblip1=Resources.Load("Textures/radarblips/radarblip1") as Texture2D;

    }

    void Update()
    {

        //(copy working set to final set to the screen at OnGUI time)
        final=wip;
        wip=new List<RadarBlip>();

    }

    void OnGUI()
    {
		if(RescueeFactory.NobodyHasBeenRescued && Time.time*FlashRate1%1f<0.5f && Time.time*FlashRate2%1f<0.5f)
        {
            //dont draw radar

        }
        else
        {
            foreach(RadarBlip blip in final)
            {
                Vector3 screenPos=Camera.main.WorldToScreenPoint(blip.worldPosition);
				// Integer division: a 1000-pixel-wide screen gives a diameter of 62.
				float diameter=Screen.width/16;
                // WorldToScreenPoint counts y from the bottom, while GUI counts from the top, so y
                // is flipped.
                screenPos.y=Screen.height-screenPos.y;

                bool IsOutOfBounds=false;
                Rect rW=Impulse1UIButtons.r_Radar;
                if(screenPos.x<rW.x+diameter/2)
                {
                    IsOutOfBounds=true;
                    screenPos.x=rW.x+diameter/2;
                }
                if(screenPos.x>rW.x+(rW.width-diameter/2))
                {
                    IsOutOfBounds=true;
                    screenPos.x=rW.x+(rW.width-diameter/2);
                }
                if(screenPos.y<rW.y+diameter/2)
                {
                    IsOutOfBounds=true;
                    screenPos.y=rW.y+diameter/2;
                }
                if(screenPos.y>rW.y+(rW.height-diameter/2))
                {
                    IsOutOfBounds=true;
                    screenPos.y=rW.y+(rW.height-diameter/2);
                }

                // Blips already inside the radar rect are skipped; only clamped ones are drawn at
                // the rect's edge.
                if(IsOutOfBounds)
                {
                    GUI.color=blip.color;
                    GUI.DrawTexture(new Rect(
                        screenPos.x-diameter/2,
                        screenPos.y-diameter/2,
                        diameter,
                        diameter),
                        t2d_radarblip1);

                }
            }
        }


    }
}
