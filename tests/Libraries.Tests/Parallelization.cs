// The libraries share process-wide singletons (ClientFacade, ServerFacade, ExceptionHandlingClient, ParameterManager,
// Translator), alive data and fixed ports, and some tests close any open form: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
