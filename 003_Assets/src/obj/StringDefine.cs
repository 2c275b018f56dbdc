namespace obj
{
    /// <summary>
    /// Stand-in for the obfuscator's table of hidden strings of this namespace: it holds none of them;
    /// every member is the same fixed placeholder.
    /// </summary>
    internal static class StringDefine
    {
        private const string HIDDEN = "<hidden>";

        public const string ObjAnimUtils_GetAnimName_1 = HIDDEN;
        public const string ObjAnimUtils_GetNpcAnimFileName_1 = HIDDEN;
        public const string ObjAnimUtils_GetNpcAnimFileName_2 = HIDDEN;
        public const string ObjAnimUtils_GetNpcAnimFileName_3 = HIDDEN;
        public const string ObjAnimUtils_GetNpcAnimFileName_4 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_1 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_2 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_3 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_4 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_5 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_6 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_7 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_8 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_9 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_10 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_11 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_12 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_13 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_14 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_15 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_16 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_17 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_18 = HIDDEN;
        public const string ObjAnimUtils_GetRoleAnimFileName_19 = HIDDEN;
        public const string ObjAnimUtils_GetRoleCustomAnimInfo_1 = HIDDEN;
    }
}
