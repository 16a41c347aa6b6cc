
# Frame %ProcName%
proc %ProcName% { } {
	global PreviousProcedure Result SigNo StateTime PatientTime
	eval [linsert [info globals] 0 global]
	set Result ""
	if { $PreviousProcedure != "%ProcName%" } {
		set PreviousProcedure "%ProcName%"
%actionStatements%
	} else {
	%eventHandling%
	return $Result
}
