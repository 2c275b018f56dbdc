public enum NetType
{
	none,
	wifi,
	mobile_nwt,
}
