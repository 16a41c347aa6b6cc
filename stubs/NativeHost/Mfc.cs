// Stands in for the MFC types that 005_part names.
public struct AFX_MSGMAP { }
public struct CArchive { }
public struct CDialog { }
public struct CDumpContext { }
public struct CException { }
public struct CWinThread { }
