/*
 * A scrolling list. InitData takes the entries and Refresh shows one item per entry: items are
 * cloned from the template beside them, kept for later refreshes, and filled by the subclass in
 * SetItem; items left over from a longer list are hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CommonComponent
{
    public abstract class UILoopScroll : MonoBehaviour
    {
        /// <summary>
        /// Template of one item, a hidden child; its clones are put under the same parent.
        /// </summary>
        public GameObject itemPrefab;

        private IList mDatas;
        private readonly List<GameObject> mItems = new List<GameObject>();

        public void InitData(IList datas)
        {
            mDatas = datas;
        }

        public void Refresh()
        {
            int count = mDatas == null ? 0 : mDatas.Count;
            for (int i = 0; i < count; i++)
            {
                if (i == mItems.Count)
                {
                    mItems.Add(Util.AddCloneToTarget(itemPrefab, itemPrefab.transform.parent.gameObject));
                }
                mItems[i].SetActive(true);
                SetItem(mItems[i], mDatas[i]);
            }
            for (int i = count; i < mItems.Count; i++)
            {
                mItems[i].SetActive(false);
            }
        }

        protected abstract void SetItem(GameObject gobj, object data);
    }
}
