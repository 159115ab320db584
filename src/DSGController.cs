/*
 * Holds serializable records describing one audio asset to load: its name, category (vo by
 * default), localisation setting and removal-on-load flag.
 */
using UnityEngine;
using System;

public class DSGController
{
    public enum AudioType
    {
        bgm, vo, sfx
    }

    [System.Serializable]
    public class RequiredAudio
    {
        private string baseDSGLocation = "localisation/audio/dsgs/";
        public string dsgName;
        public AudioType audioType = AudioType.vo;
        public LocalisationData.Localised isLocalised;
        public bool removeOnLoad = false;
    }
}
