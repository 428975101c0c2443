// ServiceConfiguration.cs opens these two namespaces, named like the service's settings sections,
// and takes no type from them: declaring them is all they need.
namespace LordaLia.Gohub.Servs.Properties { }
namespace LordaLia.Gohub.Proxy.Properties { }
