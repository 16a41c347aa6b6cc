# Zalrevel scenario: %ScenarioFileName%
# Code generator:	%CODEGEN_VERSION%
# Generated: %Date%
%Diagram%

# Procedures of the frames follow, then the main loop.
set PreviousProcedure ""
set Result ""
