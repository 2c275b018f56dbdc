using UnityEngine;
using UnityEngine.UI;
using Xunit;
using XAssert = Xunit.Assert;   // the game has its own global Assert

namespace Tests.UI
{
    // The game's damped layout group (DampVerticalLayoutGroup) and a layout modifier on it (PolygonLayoutModifier).
    [Collection("UnityPlayerLoop")]
    public class DampLayoutTests
    {
        static RectTransform NewRect(string name, Transform parent, float w, float h)
        {
            var go = new GameObject(name, typeof(RectTransform));
            var rt = (RectTransform)go.transform;
            if (parent != null)
                rt.SetParent(parent, false);
            rt.anchorMin = rt.anchorMax = new Vector2(0, 1);
            rt.sizeDelta = new Vector2(w, h);
            return rt;
        }

        static RectTransform NewColumn(int items, out DampVerticalLayoutGroup group)
        {
            var root = NewRect("column", null, 100, 300);
            group = root.gameObject.AddComponent<DampVerticalLayoutGroup>();
            group.spacing = 10;
            group.childForceExpandWidth = false;
            group.childForceExpandHeight = false;
            for (int i = 0; i < items; i++)
                NewRect("item" + i, root, 100, 50);
            return root;
        }

        [Fact]
        public void ItemsStackFromTheTopWithSpacing()
        {
            DampVerticalLayoutGroup group;
            var root = NewColumn(3, out group);

            LayoutRebuilder.ForceRebuildLayoutImmediate(root);

            for (int i = 0; i < 3; i++)
            {
                var item = (RectTransform)root.GetChild(i);
                // centre of item i: half its width from the left, 25 + 60 * i below the top
                XAssert.Equal(50f, item.anchoredPosition.x, 3);
                XAssert.Equal(-(25f + 60f * i), item.anchoredPosition.y, 3);
                XAssert.Equal(Vector2.zero, group.GetLayoutPosError(item));
            }
            Object.Destroy(root.gameObject);
        }

        [Fact]
        public void PolygonModifierPutsItemsOnACircleStartingAtTheTop()
        {
            DampVerticalLayoutGroup group;
            var root = NewColumn(4, out group);
            root.gameObject.AddComponent<PolygonLayoutModifier>();

            LayoutRebuilder.ForceRebuildLayoutImmediate(root);

            // radius 100 around the centre of the column's rect, first item at 90 degrees, counter-clockwise
            Vector2 centre = root.rect.center;
            Vector2[] expected = { new Vector2(0, 100), new Vector2(-100, 0), new Vector2(0, -100), new Vector2(100, 0) };
            for (int i = 0; i < 4; i++)
            {
                var pos = ((RectTransform)root.GetChild(i)).anchoredPosition;
                XAssert.Equal(centre.x + expected[i].x, pos.x, 2);
                XAssert.Equal(centre.y + expected[i].y, pos.y, 2);
            }
            Object.Destroy(root.gameObject);
        }

        [Fact]
        public void InactiveItemsAreLeftOut()
        {
            DampVerticalLayoutGroup group;
            var root = NewColumn(3, out group);
            root.GetChild(0).gameObject.SetActive(false);

            LayoutRebuilder.ForceRebuildLayoutImmediate(root);

            XAssert.Equal(-25f, ((RectTransform)root.GetChild(1)).anchoredPosition.y, 3);
            XAssert.Equal(-85f, ((RectTransform)root.GetChild(2)).anchoredPosition.y, 3);
            Object.Destroy(root.gameObject);
        }

        [Fact]
        public void HiddenItemGoesAtOnceWithoutElasticity()
        {
            DampVerticalLayoutGroup group;
            var root = NewColumn(3, out group);
            group.elasticity = 0;
            LayoutRebuilder.ForceRebuildLayoutImmediate(root);

            var item = root.GetChild(0).gameObject;
            group.HideItem(item);
            LayoutRebuilder.ForceRebuildLayoutImmediate(root);

            XAssert.False(item.activeSelf);
            XAssert.Equal(-25f, ((RectTransform)root.GetChild(1)).anchoredPosition.y, 3);
            Object.Destroy(root.gameObject);
        }
    }
}
