using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace EC7.ServiceRef {
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DebuggerStepThrough]
	public class LicenseInfoPortTypeClient : ClientBase<LicenseInfoPortType>, LicenseInfoPortType {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseInfoPortTypeClient() : base() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseInfoPortTypeClient(string endpointConfigurationName) : base(endpointConfigurationName) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseInfoPortTypeClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseInfoPortTypeClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseInfoPortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getLicenseVersion(out string LicVer, string login, string password, string order) {
			return Channel.getLicenseVersion(out LicVer, login, password, order);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getFeaturesVersion(out string FeatureVer, string login, string password, string order) {
			return Channel.getFeaturesVersion(out FeatureVer, login, password, order);
		}
	}
}
