namespace WelbeVel.Modules.Settings.Audio.Models
{
    /// <summary>
    /// The volume and mute state of one audio channel.
    /// </summary>
    public interface IAudioModel
    {
        float Volume { get; }

        bool Mute { get; }

        void SetVolume(float volume);

        void SetMute(bool mute);

        void AddVolume(float steps);

        void SubstractVolume(float steps);

        void SetMinMaxValues(float min, float max);
    }
}
