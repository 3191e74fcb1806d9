/*
 * Serializable settings for one animation event: a sound, a one-shot particle spawned on request,
 * and an enter particle that stays alive while a named clip plays on layer 0 of the controller's
 * animator. Particle prefabs are looked up by their GameObject name, both to check that Resources
 * can load them and to spawn them through ParticleController. The class is not a MonoBehaviour, so
 * LateUpdate runs only when some caller invokes it, and only after animationEventController has
 * been assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationEventDefinition
{
    public AnimationEventDefinition()
    {
    }

    public string id;
    public AudioClip audioClip;
    public bool parentParticle;
    public GameObject particleLocation;
    public GameObject oneShotParticle;
    public GameObject enterParticle;
    public AnimationClip enterAnimationClip;

    public void PlaySound()
    {
        MonoBehaviorSingleton<SoundController>.Instance.PlayAudioClip(this.audioClip, 1f);
    }

    public void PlayParticle()
    {
        // Nothing spawns unless a Resources asset with the prefab's name loads; the spawn point is
        // particleLocation's world position at the time of the call.
        if (OneShotParticleLoaded)
        {
            GameObject playingParticle = ParticleController.PlayParticle(OneShotParticleName, this.particleLocation.transform.position, false);
            if (playingParticle == null)
            {
                return;
            }
            // A parented particle follows the location and takes on its rotation through a zero
            // local rotation; an unparented one copies the world rotation once and then stays
            // where it was spawned.
            if (parentParticle)
            {
                playingParticle.transform.SetParent(this.particleLocation.transform);
                playingParticle.transform.localEulerAngles = Vector3.zero;
            }
            else
            {
                playingParticle.transform.eulerAngles = this.particleLocation.transform.eulerAngles;
            }
        }
    }

    public string OneShotParticleName
    {
        get
        {
            if (this.oneShotParticle != null)
            {
                return this.oneShotParticle.name;
            }
            return null;
        }
    }

    public string EnterParticleName
    {
        get
        {
            if (this.enterParticle != null)
            {
                return this.enterParticle.name;
            }
            return null;
        }
    }

    public bool OneShotParticleLoaded
    {
        get
        {
            // The bare prefab name is used as the Resources path, so this is true only for a
            // prefab at the root of a Resources folder.
            return Resources.Load(OneShotParticleName) != null;
        }
    }

    public bool EnterParticleLoaded
    {
        get
        {
            return Resources.Load(EnterParticleName) != null;
        }
    }

    [HideInInspector]
    public AnimationEventController animationEventController;

    private GameObject playingEnterParticle;

    public void LateUpdate()
    {
        if (this.enterAnimationClip == null || this.enterParticle == null || this.animationEventController == null || this.particleLocation == null)
        {
            return;
        }
        bool playEnterParticle = false;
        // Only layer 0 is checked; the enter clip counts as playing when any clip currently on
        // that layer has the same name.
        AnimatorClipInfo[] currentAnimatorInfo = this.animationEventController.animator.GetCurrentAnimatorClipInfo(0);
        for (int i = 0; i < currentAnimatorInfo.Length; i++)
        {
            if (currentAnimatorInfo[i].clip.name == this.enterAnimationClip.name)
            {
                playEnterParticle = true;
                break;
            }
        }
        // playingEnterParticle also serves as the state flag: sound and particle start on the
        // first frame the clip is found, and the pooled object is handed back on the first frame
        // it is not.
        if (playEnterParticle && playingEnterParticle == null)
        {
            this.PlaySound();
            playingEnterParticle = ParticleController.PlayParticle(this.enterParticle.name, this.particleLocation.transform.position, false);
            if (playingEnterParticle != null)
            {
                playingEnterParticle.transform.SetParent(this.particleLocation.transform);
                playingEnterParticle.transform.localEulerAngles = Vector3.zero;
            }
        }
        else if (!playEnterParticle && playingEnterParticle != null)
        {
            MonoBehaviorSingleton<GameObjectPool>.Instance.Store(playingEnterParticle);
            playingEnterParticle = null;
        }
    }
}
