DOTNET ?= dotnet
PACKAGES := $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)
XUNIT := $(PACKAGES)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# Without a display the program and the tests run on a virtual X server.
XVFB := $(if $(DISPLAY),,xvfb-run -a)

.PHONY: build test run

build:
	$(DOTNET) build src/AutoTuningTool.csproj -nologo -v q

test:
	$(DOTNET) build tests/AutoTuningTool.Tests.csproj -nologo -v q
	MONO_IOMAP=all $(XVFB) mono $(XUNIT) tests/bin/Debug/net48/AutoTuningTool.Tests.dll -noshadow -parallel none

run: build
	MONO_IOMAP=all $(XVFB) mono src/bin/Debug/net48/AutoTuningTool.exe
