// 033 calls Log without a namespace: it is the LoggerNet.Log of 026.
global using LoggerNet;
