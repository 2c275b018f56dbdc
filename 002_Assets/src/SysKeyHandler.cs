public delegate void SysKeyHandler(SysKeyInfo info);
