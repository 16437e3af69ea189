/*
 * Creates child sprite objects under anchor transforms, choosing the anchor by a SpriteHandler
 * value.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CytaRia.Scripts
{
    public sealed class PlayerSpriteController : MonoBehaviour
    {
        public enum SpriteHandler
        {
            Base,
            Eye,
            Wing
        }

        [SerializeField]
        private List<Transform> handlers;

        [SerializeField]
        private List<GameObject> createdSprites;

        public void AddSprite(SpriteHandler handler, Sprite sprite, int layer = 0)
        {
            // The enum's integer value indexes the serialized handlers list, so the list must hold
            // anchors in Base, Eye, Wing order. If the list has too few entries, indexing throws.
            Transform parent = handlers[(int)handler];

            GameObject go = new GameObject("sprite");
            // Passing false keeps the new object's zeroed local position, so the sprite sits
            // exactly on its anchor.
            go.transform.SetParent(parent, false);
            SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
            sr.sprite = sprite;
            sr.sortingOrder = layer;
        }

        private void OnValidate()
        {
        }
    }
}
