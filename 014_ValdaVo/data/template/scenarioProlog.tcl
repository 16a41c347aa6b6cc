# Zalrevel scenario: %ScenarioFileName%
# Code generator:	%CODEGEN_VERSION%
# Generated: %Date%
# Comment: %Comment%
%Diagram%

# Procedures of the frames follow, then the main loop.
