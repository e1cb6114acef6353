/*
 * Sweeps the tagged spotlights back and forth by nudging the z component of their rotation each
 * frame. Update starts a fresh PlayEffectSequence every frame while Time.timeScale is exactly 1.
 * Each call does its one step before its first yield, and rotateUp and timesGoneUp carry the sweep
 * state between frames. Lights with localScale.x of 1 turn the opposite way to the rest.
 */
using UnityEngine;
using System.Collections;

public class SpotlightEffect : EBEffect
{
    GameObject[] spotlights;
    bool rotateUp;
    int timesGoneUp;

	public void Awake ()
    {
        this.spotlights = GameObject.FindGameObjectsWithTag("spotlight");
	}

    public void Update()
    {
        if (Time.timeScale == 1)
        {
            StartCoroutine(PlayEffectSequence());
        }
    }

    public override IEnumerator PlayEffectSequence()
    {
        // Speed is 0.004 for the first two upward sweeps and 0.01 for the next two, and the
        // counter resets at 4. Over the 0.6 range from -0.4 to 0.2, that is about 150 frames per
        // sweep at the slow speed and 60 at the fast one, so timing follows frame rate.
        float speed = .004f;
        if (this.timesGoneUp >= 2 && this.timesGoneUp < 4)
            speed = 0.01f;
        if (this.timesGoneUp >= 4)
        {
            speed = .004f;
            this.timesGoneUp = 0;
        }

        // The direction is read once before the loop, so a flip set by one light applies to the
        // others only from the next frame.
        if (this.rotateUp)
        {
            for (int i = 0; i < this.spotlights.Length; i++)
            {
                if (this.spotlights[i].transform.localScale.x == 1)
                {
                    this.spotlights[i].transform.localRotation = new Quaternion(this.spotlights[i].transform.localRotation.x, this.spotlights[i].transform.localRotation.y, this.spotlights[i].transform.localRotation.z + speed, this.spotlights[i].transform.localRotation.w);

                    if (this.spotlights[i].transform.localRotation.z > .2f)
                    {
                        this.rotateUp = false;
                    }
                }
                else
                {
                    this.spotlights[i].transform.localRotation = new Quaternion(this.spotlights[i].transform.localRotation.x, this.spotlights[i].transform.localRotation.y, this.spotlights[i].transform.localRotation.z - speed, this.spotlights[i].transform.localRotation.w);

                    if (this.spotlights[i].transform.localRotation.z < -0.4f)
                    {
                        this.rotateUp = false;
                    }
                }
            }
        }
        else if (!this.rotateUp)
        {
            for (int i = 0; i < this.spotlights.Length; i++)
            {
                if (this.spotlights[i].transform.localScale.x == 1)
                {
                    this.spotlights[i].transform.localRotation = new Quaternion(this.spotlights[i].transform.localRotation.x, this.spotlights[i].transform.localRotation.y, this.spotlights[i].transform.localRotation.z - speed, this.spotlights[i].transform.localRotation.w);

                    if (this.spotlights[i].transform.localRotation.z < -0.4f)
                    {
                        this.rotateUp = true;
                    }
                }
                else
                {
                    this.spotlights[i].transform.localRotation = new Quaternion(this.spotlights[i].transform.localRotation.x, this.spotlights[i].transform.localRotation.y, this.spotlights[i].transform.localRotation.z + speed, this.spotlights[i].transform.localRotation.w);

                    if (this.spotlights[i].transform.localRotation.z > .2f)
                    {
                        this.rotateUp = true;
                        // This increments once for each light that crosses in the frame, so
                        // several lights crossing together advance the counter by more than one.
                        this.timesGoneUp++;
                    }
                }
            }
        }

        yield return null;
    }
}
