/*
 * Destroys registered GameObjects after a delay and can unload the sprite textures found under
 * them. RegisterForDestruction adds an entry and, when unloading is requested, collects descendant
 * sprite textures into textureShredList. Process must be called repeatedly, since it uses
 * Time.deltaTime, and it moves each entry through wait, destroy, unload and removal, one state per
 * call. DoRescueTextures and SingleRescueTextureByName take textures out of the shared list before
 * they are unloaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class clObjectShredder
{
    /// <summary>
    /// Each entry is a struct, so a copy taken from shredList must be written back for its changes
    /// to stick.
    /// </summary>
    public struct stTargetObject
    {
        public string objectName;
        public GameObject theInstance;
        public float shredDelay;
        public float elapsedTime;
        public int currentState;
        public bool doUnload;
    }

    /// <summary>
    /// States advance in order 0, 1, 2, 3, and state 2 is skipped when doUnload is false.
    /// </summary>
    public const int TARGET_STATE_WAIT = 0; // state 0
    public const int TARGET_STATE_DESTROY_INSTANCE = 1; // state 1
    public const int TARGET_STATE_UNLOAD_RESOURCE = 2; // state 2
    public const int TARGET_STATE_REMOVE_ENTRY = 3; // state 3

    public List<stTargetObject> shredList;
    /// <summary>
    /// One list is shared by all entries. Whichever entry reaches the unload state first unloads
    /// every texture collected so far and then clears the list.
    /// </summary>
    public List<Texture2D> textureShredList;
    public List<Texture2D> textureRescueList;

    public clObjectShredder()
    {
        shredList = new List<stTargetObject>();
        textureShredList = new List<Texture2D>(30);
        textureRescueList = new List<Texture2D>(30);
    }

    public void RegisterForDestruction(string prefabName,GameObject instance,float theDelay,bool doUnload)
    {
        stTargetObject newEntry = new stTargetObject();
        newEntry.currentState = TARGET_STATE_WAIT;
        newEntry.doUnload = doUnload;
        newEntry.objectName = prefabName;
        newEntry.theInstance = instance;
        newEntry.shredDelay = theDelay;
        newEntry.elapsedTime = 0.0f;
        shredList.Add(newEntry);
        // Textures are gathered at registration, not at the moment the instance is destroyed.
        if(doUnload)
        {
            DumpAllTextures(instance.transform);
        }
    }

    /// <summary>
    /// With a delay of 0 and doUnload true, call 1 moves to destroy, call 2 destroys and moves to
    /// unload, call 3 unloads and moves to remove, and call 4 flags the entry and removes it.
    /// </summary>
    public void Process()
    {
        if(shredList.Count == 0)
            return;

        bool needClean = false;

        stTargetObject oneEntry;
        for(int i=shredList.Count-1;i>=0;i--)
        {
            oneEntry = shredList[i];
            switch(oneEntry.currentState)
            {
                case TARGET_STATE_WAIT:
                    oneEntry.elapsedTime += Time.deltaTime;
                    if(oneEntry.elapsedTime >= oneEntry.shredDelay)
                    {
                        oneEntry.elapsedTime = 0.0f;
                        oneEntry.currentState = TARGET_STATE_DESTROY_INSTANCE;
                    }
                break;

                case TARGET_STATE_DESTROY_INSTANCE:
                    if(oneEntry.theInstance != null)
                    {
                        GameObject.DestroyObject(oneEntry.theInstance);
                    }

                    if(oneEntry.doUnload)
                    {
                        oneEntry.currentState = TARGET_STATE_UNLOAD_RESOURCE;
                    }
                    else
                    {
                        oneEntry.currentState = TARGET_STATE_REMOVE_ENTRY;
                    }
                    
                break;

                case TARGET_STATE_UNLOAD_RESOURCE:
                    if(textureShredList.Count > 0)
                    {
                        for(int j=textureShredList.Count-1;j >= 0;j--)
                        {
                            // remove it
                            Resources.UnloadAsset(textureShredList[j]);
                        }
                    }
                    textureShredList.Clear();
                    oneEntry.currentState = TARGET_STATE_REMOVE_ENTRY;
                break;

                case TARGET_STATE_REMOVE_ENTRY:
                    needClean = true;
                break;
            }
            // Stores the modified copy back; without this the state change would be lost.
            shredList[i] = oneEntry;
        }

        // Removal runs in a second backward pass so RemoveAt does not shift entries not yet
        // checked.
        if(needClean)
        {
            for(int i=shredList.Count-1;i>=0;i--)
            {
                if(shredList[i].currentState == TARGET_STATE_REMOVE_ENTRY)
                {
                    shredList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Walks only the descendants of t, not t itself. It adds the texture of each SpriteRenderer
    /// that has a sprite, so a texture used by several sprites is added once per sprite.
    /// </summary>
    private void DumpAllTextures(Transform t)
    {
        foreach (Transform child in t) 
        {
            if(child.gameObject.GetComponent<Renderer>())
            {
                SpriteRenderer sr = child.gameObject.GetComponent<SpriteRenderer>();
                if(sr)
                {
                    Sprite s = sr.sprite;
                    if((s != null) && (s.texture != null))
                    {
                        textureShredList.Add(s.texture);
                    }
                }
            }
            DumpAllTextures(child);
        }
    }

    /// <summary>
    /// Collects the textures under t and removes each one from the shred list so it survives a
    /// later unload. The outer loop runs backward so RemoveAt keeps the remaining indices valid.
    /// </summary>
    public void DoRescueTextures(Transform t)
    {
        textureRescueList.Clear();
        RescueTextures(t);
        for(int i=textureShredList.Count-1;i>=0;i--)
        {
            for(int j=textureRescueList.Count-1;j>=0;j--)
            {
                if(textureShredList[i] == textureRescueList[j])
                {
                    textureShredList.RemoveAt(i);
                    break;
                }
            }
        }
        textureRescueList.Clear();
    }

    void RescueTextures(Transform t)
    {
        foreach (Transform child in t) 
        {
            if(child.gameObject.GetComponent<Renderer>())
            {
                SpriteRenderer sr = child.gameObject.GetComponent<SpriteRenderer>();
                if(sr)
                {
                    Sprite s = sr.sprite;
                    if((s != null) && (s.texture != null))
                    {
                        textureRescueList.Add(s.texture);
                    }
                }
            }
            RescueTextures(child);
        }
    }

    public void SingleRescueTextureByName(string textName)
    {
            // any texture in the shred list matching textName?
            for(int j=textureShredList.Count-1;j>=0;j--)
            {
                // Uses an ordinal, case-sensitive name match. Only the last matching entry is
                // removed; other entries with the same name stay.
                if(string.CompareOrdinal(textureShredList[j].name,textName) == 0)
                {
                    textureShredList.RemoveAt(j);
                    break;
                }
            }
    }
}
