
# Frame %ProcName%
proc %ProcName% { SigNo } {
	global PreviousProcedure Result
	set Result ""
	if { $PreviousProcedure != "%ProcName%" } {
		set PreviousProcedure "%ProcName%"
%actionStatements%
	} else {
	%eventHandling%
	return $Result
}
