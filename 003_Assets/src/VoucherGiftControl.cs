/*
 * Control exposing a public VoucherGiftModel field, with an empty app-init hook.
 */
using UnityEngine;
using PackVoucherGift;

public class VoucherGiftControl : Control {

    public VoucherGiftModel model;

	public override void OnAppInit() { }
}
