/*
 * A full-screen loading screen showing a background image, a logo, an error line, an optional
 * title box, two tip lines and a progress bar. The text setters store a value and redraw only when
 * it changes. UpdateUI does nothing while the panel is hidden, so OnShow redraws everything. The
 * progress source and formatter are polled every frame in OnUpdate, which moves the bar and the
 * effect marker and refreshes the loaded/total suffix of the first tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;
using System;

namespace loading
{
	class BigLoadingPanel : MyPanel2
	{
        public BigLoadingPanel() : base("panels/big_loading", true, 7000)
        {
            _hide_when_leave_scene = false;
            _hide_flag = HideFlag.HideVisual | HideFlag.HideHit;
        }

        public string BackImageId
        {
            set
            {
                _bg_img.SetRawImage(value);
            }
        }

        public string Error
        {
            set
            {
                // Setting the same string again causes no redraw.
                if (_error != value)
                {
                    _error = value;
                    UpdateUI();
                }
            }
        }

        public string Title
        {
            set
            {
                if (_title != value)
                {
                    _title = value;
                    UpdateUI();
                }
            }
        }

        public string Tip1
        {
            set
            {
                if (_tip1 != value)
                {
                    _tip1 = value;
                    UpdateUI();
                }
            }
        }

        public string Tip2
        {
            set
            {
                if (_tip2 != value)
                {
                    _tip2 = value;
                    UpdateUI();
                }
            }
        }

        public IProgress Progress
        {
            // No redraw happens here; the next OnShow or OnUpdate picks the new source up through
            // UpdateProg.
            set { _prog_info = value; }
        }

        public ProgressFormater ProgressFormater
        {
            set { _prog_fmt = value; }
        }

        protected override void OnInit()
        {
            _bg_img = gameObject.GetComponent<RawImage>();
            _go_prog_box = FindChild("prog_bar");
            _cs_prog_bar = _go_prog_box.FindChild<ClipSlider>("bar");
            _t_eft = _go_prog_box.FindChild<RectTransform>("eft_mask/eft");
            _txt_error = this.FindChild<Text>("error");
            _txt_title_box = FindChild("title_box");
            _txt_tip1 = this.FindChild<Text>("tip1");
            _txt_tip2 = this.FindChild<Text>("tip2");

            AddLogo();
        }

        private void AddLogo()
        {
            // The logo child may be absent, in which case no texture is loaded.
            var image = gameObject.FindChild<RawImage>("logo", true, false);
            if (image != null)
            {
                var txture = Resources.Load("images/loading/logo", typeof(Texture2D));
                image.texture = txture as Texture2D;
            }
        }

        protected override void OnShow()
        {
            UpdateUI();
            UpdateProg();
        }

        protected override void OnUpdate()
        {
            UpdateProg();
        }

        private void UpdateUI()
        {
            // While hidden, only the fields change; OnShow applies them later.
            if (!Visible) return;

            _txt_error.text = _error;

            if (string.IsNullOrEmpty(_title))
            {
                _txt_title_box.SetActive(false);
            }
            else
            {
                _txt_title_box.SetActive(true);
                _txt_title_box.SetText("title", _title);
            }

            _txt_tip1.text = GetTip1();
            _txt_tip2.text = _tip2;
        }

        private void UpdateProg()
        {
            if (_prog_info == null)
            {
                _go_prog_box.SetActive(false);
            }
            else
            {
                _go_prog_box.SetActive(true);

                float rate = _prog_info.GetRate();
                _cs_prog_bar.Value = rate;

                // Tip1 is rewritten every frame because its loaded/total suffix changes as loading
                // proceeds.
                _txt_tip1.text = GetTip1();

                RectTransform prog_parent = _t_eft.parent as RectTransform;
                var h = 1f;
                // The effect marker follows the fill: with a parent 400 wide and rate 0.25 it sits
                // at x = 100, y = 1.
                _t_eft.anchoredPosition = new Vector2(prog_parent.rect.width * rate, h);
            }
        }

        private string GetTip1()
        {
            string tip1 = _tip1;
            if (_prog_fmt != null && _prog_info != null)
            {
                // For example, tip1 "Loading" with a formatter that returns 3/10 for loaded 3 and
                // total 10 gives "Loading 3/10". Without a formatter or a progress source, the
                // plain tip is returned, possibly null.
                tip1 = tip1 + " " + _prog_fmt(_prog_info.GetLoaded(), _prog_info.GetTotal());
            }
            return tip1;
        }


        public override bool OnPressBack()
        {
            return false;
        }

        protected override void OnClick(string id)
        {
        }
        #region 内部变量

        private RawImage _bg_img;
        private GameObject _go_prog_box;
        private ClipSlider _cs_prog_bar;
        private RectTransform _t_eft;
        private Text _txt_error;
        private GameObject _txt_title_box;
        private Text _txt_tip1;
        private Text _txt_tip2;

        /// <summary>
        /// Set from outside through Progress and ProgressFormater; a null progress hides the whole
        /// progress box.
        /// </summary>
        private IProgress _prog_info;
        private ProgressFormater _prog_fmt;
        private string _error;
        private string _title;
        private string _tip1;
        private string _tip2;
        #endregion
	}
}
