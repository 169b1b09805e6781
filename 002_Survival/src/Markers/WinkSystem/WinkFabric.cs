/*
 * Builds a Winker, a list of cloned marker objects, over a game object. A MarkerFabric built from
 * a WinkPref instance subscribes to the object's renderers. Each public GameObject field of the
 * fabric's Data is then cloned under the parent, placed at the given point or the parent's
 * position, and optionally given a RotateMarker. When the object has skinned meshes, a second pass
 * builds a Winker on the parent's parent and assigns per-skin materials, and the _skinPass flag
 * keeps that pass from recursing.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Markers.WinkSystem.Data;
using Markers.WinkSystem.View;
using UnityEngine;
using UnityEngine.Serialization;
using Zenject;
using Object = UnityEngine.Object;


namespace Markers.WinkSystem
{
    public class WinkFabric
    {
        public static float MAX;
        public static float MIN;
        
        private readonly WinkPref _winkPref;
        private bool _skinPass;
        
        public Winker Create(GameObject parent, float maxDistance = 15)
        {
            return Create(parent, null, null, null, maxDistance);
        }

        public Winker Create(
            WinkMarkerComponent dataComponent,
            Transform parent,
            float maxDistance)
        {
            // Uses the given transform's parent, so that parent must exist, and no layer filter is
            // applied.
            return Create(parent.parent.gameObject, dataComponent.Point, dataComponent.Click, 
                null, maxDistance);
        }

        private Winker Create(
            GameObject parent, 
            Vector3? point,
            Action onClick,
            [Optional] string layerCast,
            float maxDistance = 15)
        {
            Winker winker = new()
            {
                Winks = new(),
                Parrent = parent.transform
            };
            // Each clone is recorded in the Winker so that SetOn, Show and Destroy reach it.
            GameObject Set(GameObject gameObject)
            {
                var instantiate = Object.Instantiate(gameObject, parent.transform);
                winker.Winks.Add(instantiate);
                instantiate.transform.position = point ?? parent.transform.position;
                return instantiate;
            }
             
             var skin = parent.GetComponentsInChildren<SkinnedMeshRenderer>();
             var markSkins = parent.GetComponentsInChildren<MarkerSkinMesh>();
             var fabric = new MarkerFabric(Object.Instantiate(_winkPref, parent.transform),
                 Application.isEditor, onClick);
             fabric.SetSubscribe(parent.GetComponentsInChildren<Renderer>());
             // Renderers of MarkerSkinMesh components on the parent object itself get a further
             // SetSubscribe call.
             if (markSkins.Where(x => x.gameObject == parent.gameObject) is {} value && value.Any())
             {
                 fabric.SetSubscribe(value.Select(x => x.GetComponent<Renderer>()));
             }

             // The nested Create sees _skinPass set and skips this branch, so nesting stops at one
             // level. The Winker it returns is discarded here.
             if (skin.Length != 0 && !_skinPass)
             {
                 AddToSkinMeshRenderer(skin, parent.transform, maxDistance);
             }

             // Fields are read by reflection from the Winks type, and those whose value on
             // fabric.Data is not a GameObject are skipped.
             var pairs = typeof(Winks).GetFields();
             foreach (var wink in pairs)
             {
                 // When a layer is given, a field is skipped only if its field type carries a
                 // LayerCast for a different layer; types without the attribute pass. Both public
                 // overloads pass null, so no filter applies through them.
                 if (wink.GetValue(fabric.Data) is not GameObject gameObject || (layerCast != null 
                         && wink.FieldType.GetCustomAttributes(false)
                             .OfType<LayerCast>().FirstOrDefault() is { } cast 
                         && cast.Layer != layerCast)) continue;
                 var instantiate = Set(gameObject);
                 if (instantiate.TryGetComponent(out MaterialSkinnedRender materialSkinned))
                 {
                     materialSkinned.Construct();
                 }

                 if (instantiate.GetComponent<Renderer>() is { } render)
                 {
                     fabric.SetTarget(render);
                 }

                 // A TransformBox on the field adds a RotateMarker anchored by the Ray or HaveMesh
                 // helper, and any other method value throws ArgumentOutOfRangeException.
                 var t = wink.GetCustomAttributes(false).OfType<TransformBox>().FirstOrDefault();
                 if (t != null)
                 {
                     var rotate = instantiate.AddComponent<RotateMarker>();
                     var t1 = t.Method switch
                     {
                         EState.Ray => Winks.RayParrent(instantiate.transform),
                         EState.HaveMesh => Winks.MeshParrent(instantiate.transform),
                         _ => throw new ArgumentOutOfRangeException()
                     };
                     rotate.Construct(t.offset, t1);
                 }
             }
             // Construct runs only after every clone exists, so the fabric receives the full list.
             fabric.Construct(winker);
             return winker;
        }

        private Winker AddToSkinMeshRenderer(SkinnedMeshRenderer[] skinMeshes, Transform parent, float maxDistance)
        {
            // The finally block resets the flag even if Create throws, so later calls do not keep
            // skipping the skin pass.
            _skinPass = true;
            Winker winker;
            try
            {
                winker = Create(parent.parent.gameObject, maxDistance: maxDistance);
            }
            finally
            {
                _skinPass = false;
            }
            // Selects the non-skinned renderers under the parent; the query is re-evaluated on
            // each lookup below.
            var renderers = parent.GetComponentsInChildren<Renderer>().Where(x => x is not SkinnedMeshRenderer);
            foreach (var skinMeshRenderer in skinMeshes)
            {
                foreach (var wink in winker.Winks)
                {
                    var mat = wink.GetComponent<MaterialSkinnedRender>();
                    var rend = wink.GetComponent<Renderer>();
                    // Each skinned mesh gets a material from MaterialSkinnedRender, or a copy of
                    // the wink's own material. Because every pass overwrites it, a wink keeps the
                    // material made for the last skinned mesh.
                    var skin = mat != null ? mat.Construct(skinMeshRenderer) : Object.Instantiate(rend.material);
                    if (rend is SkinnedMeshRenderer skinnedMesh)
                    {
                        skinnedMesh.material = skin;
                    }
                    else
                    {
                        rend.material = skin;
                    }

                    // A non-skinned renderer on the skinned mesh's own object, if there is one,
                    // receives the same material.
                    if (renderers.FirstOrDefault(x => x.gameObject == skinMeshRenderer.gameObject) is
                        { } renderer)
                    {
                        renderer.material = skin;
                    }
                }
            }

            return winker;
        }
    }
}
