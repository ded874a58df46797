using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Plays sounds by name on named channels: CreateChannel("giantGrowl1").bus("SFX").soundG("Giant_Growl_01")
/// plays the clip Resources/Audio/Giant_Growl_01 on the channel giantGrowl1, sent to the bus SFX.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;

    /// <summary>
    /// The scene's audio manager, made when first asked for.
    /// </summary>
    public static AudioManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject("AudioManager").AddComponent<AudioManager>();

            return _instance;
        }
    }

    private Dictionary<string, Channel> _channels = new Dictionary<string, Channel>();

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// The channel of that name, made on first use with its own AudioSource; a channel plays one
    /// sound at a time.
    /// </summary>
    public Channel CreateChannel(string name)
    {
        Channel channel;

        if (!_channels.TryGetValue(name, out channel))
        {
            GameObject go = new GameObject(name);
            go.transform.parent = transform;
            channel = new Channel(go.AddComponent<AudioSource>());
            _channels[name] = channel;
        }

        return channel;
    }

    public class Channel
    {
        private AudioSource _source;

        /// <summary>
        /// The bus the channel's sound goes to.
        /// </summary>
        public string busName;

        public Channel(AudioSource source)
        {
            _source = source;
        }

        public Channel bus(string name)
        {
            busName = name;
            return this;
        }

        /// <summary>
        /// Plays the named clip from Resources/Audio as a global sound, heard the same wherever
        /// the listener is, at the channels' volume.
        /// </summary>
        public Channel soundG(string name)
        {
            _source.clip = Resources.Load<AudioClip>("Audio/" + name);
            _source.volume = AudioAsset.channelVolume;
            _source.Play();
            return this;
        }
    }
}
