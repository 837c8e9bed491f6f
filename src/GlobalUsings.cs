// The global code names the application and the global functions, which stand in namespace webservice.
global using webservice;
