/*
 * Shows one of four stats of the engine's selected character as a colored fill bar with a trend
 * arrow, refreshed each frame. The bar color comes from the stat value: green above 80, blue above
 * 20, and red with pulsing alpha at 20 or below. The arrow clip comes from how fast the stat is
 * changing, which GetSpeedForStat reports as 0 while engine time is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStatInfo : MonoBehaviour 
{
	public enum EStat
	{
		ENERGY,
		FOOD,
		SOCIAL,
		MOTIVATION
	}

	public Image imageBlue;
    public Image imageRed;
	public Image imageGreen;

    public Image imageIconDangerRed;

	public EStat stat;

	public float speedDanger = 2f;
    public float speedRed = 2.5f;
    /// <summary>
    /// Accumulated phases for the red-state pulses; they advance only while the value is 20 or
    /// below and keep their phase otherwise.
    /// </summary>
    float lerpDangerIcon = 0f;
    float lerpRed = 0f;
    
	public Animator animArrow;

	float speed = 0;
	public Text textHover;

	void Update ()
	{
	    if( Game.instance.loading)
	        return;
        
		float number = GetNumberForStat();
		speed = GetSpeedForStat();

        textHover.text = Mathf.Round( GetNumberForStat() ) + "%";
        
		// Value 90 shows the green bar filled to 0.9; value 15 shows the red bar filled to 0.15
		// with the danger icon on.
		if( number > 80 )
		{
            imageRed.enabled = false;
            imageBlue.enabled = false;
            imageGreen.enabled = true;

			imageGreen.fillAmount = (number / 100f);

            imageIconDangerRed.enabled = false;
        }
		else if( number > 20 )
		{
			imageBlue.enabled = true;
            imageRed.enabled = false;
            imageGreen.enabled= false;

			imageBlue.fillAmount = (number / 100f);

            imageIconDangerRed.enabled = false;
        }
		else
		{
			imageBlue.enabled = false;
			imageRed.enabled = true;
            imageGreen.enabled= false;
            
            imageRed.fillAmount = (number/100f);

            imageIconDangerRed.enabled = true;
            lerpDangerIcon += Time.deltaTime * speedDanger;
            lerpRed += Time.deltaTime * speedRed;

            // PingPong sweeps each phase back and forth between 0 and 1: at speedDanger 2 one
            // sweep takes half a second, so the icon alpha swings between 0.8 and 0.3.
            float pingpongDanger = Mathf.PingPong(lerpDangerIcon, 1);
            float pingpongRed = Mathf.PingPong(lerpRed, 1);

            imageIconDangerRed.color = Color.Lerp( new Color( 1, 1, 1, 0.8f ), new Color( 1, 1, 1, 0.3f ), pingpongDanger );
            imageRed.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0.3f), pingpongRed);
        }

	    // Falling thresholds are checked before rising ones; a rate from -10 to 10 gives the idle
	    // arrow, and -120, for example, gives AvatarSlideArrowDown2.
	    AnimatorStateInfo currentinfo = animArrow.GetCurrentAnimatorStateInfo( 0 );

        if ( speed  <= -150  )
		{
			// The clip starts only when it is not already the current state, so it is not
			// restarted every frame.
			if( currentinfo.IsName("AvatarSlideArrowDown3") == false)
				animArrow.Play("AvatarSlideArrowDown3",0,0);
		}
		else if( speed <= -100  )
		{
			if( currentinfo.IsName("AvatarSlideArrowDown2") == false)
				animArrow.Play("AvatarSlideArrowDown2",0,0);
		}
		else if ( speed < -10  )
		{
			if( currentinfo.IsName("AvatarSlideArrowDown1") == false)
					animArrow.Play("AvatarSlideArrowDown1",0,0);
		}
		else if ( speed >= 150  )
		{
			if( currentinfo.IsName("AvatarSlideArrowUp3") == false)
				animArrow.Play("AvatarSlideArrowUp3",0,0);
		}
		else if ( speed >= 100  )
		{
			if( currentinfo.IsName("AvatarSlideArrowUp2") == false)
				animArrow.Play("AvatarSlideArrowUp2",0,0);
		}
		else if ( speed > 10  )
		{
			if( currentinfo.IsName("AvatarSlideArrowUp1") == false)
				animArrow.Play("AvatarSlideArrowUp1",0,0);
		}
		else
		{
			if( currentinfo.IsName("AvatarSlideArrowIdle") == false)
				animArrow.Play("AvatarSlideArrowIdle",0,0);
		}
	}

	float GetSpeedForStat()
	{
		if(Game.instance.GetEngine().isTimePaused)
			return 0.0f;
		
		if (stat == EStat.FOOD)
			return Game.instance.GetEngine().GetSelectedYoutuber().GetCurrentSpeedFood ();
		else if ( stat == EStat.ENERGY )
			return Game.instance.GetEngine().GetSelectedYoutuber().GetCurrentSpeedEnergy ();
		else if (stat == EStat.SOCIAL)
			return Game.instance.GetEngine().GetSelectedYoutuber().GetCurrentSpeedSocial ();
		else if (stat == EStat.MOTIVATION)
			return Game.instance.GetEngine().GetSelectedYoutuber().GetCurrentSpeedMoti ();
	
		return 0f;
	}

	/// <summary>
	/// FOOD maps to hunger, ENERGY to energy, SOCIAL to social_life and MOTIVATION to motivation,
	/// all read on the selected character.
	/// </summary>
	float GetNumberForStat()
	{
		if (stat == EStat.FOOD)
			return Game.instance.GetEngine().GetSelectedYoutuber().hunger;
		else if ( stat == EStat.ENERGY )
			return Game.instance.GetEngine().GetSelectedYoutuber().energy;
		else if (stat == EStat.SOCIAL)
			return Game.instance.GetEngine().GetSelectedYoutuber().social_life;
		else if (stat == EStat.MOTIVATION)
			return Game.instance.GetEngine().GetSelectedYoutuber().motivation;

		return 0f;
	}


}
