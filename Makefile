# Builds the device stand-in, both samples and the tests; `make test` runs the tests under Xvfb.
CONFIG = Release
SEQUENCE_DIR = 001_DlsSequenceSample/bin/$(CONFIG)/net48
SNAPSHOT_DIR = 002_DlsSnapshotSample/bin/$(CONFIG)/net48
TESTS_DIR = tests/DlsSamples.Tests/bin/$(CONFIG)/net48
XUNIT = $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

all: stubs/DlsApi/libDlsApi.so
	dotnet build -c $(CONFIG) 001_DlsSequenceSample/DlsSequenceSample.csproj
	dotnet build -c $(CONFIG) 002_DlsSnapshotSample/DlsSnapshotSample.csproj
	dotnet build -c $(CONFIG) tests/DlsSamples.Tests/DlsSamples.Tests.csproj
	for dir in $(SEQUENCE_DIR) $(SNAPSHOT_DIR) $(TESTS_DIR); do cp stubs/DlsApi/libDlsApi.so $$dir/; done

stubs/DlsApi/libDlsApi.so: stubs/DlsApi/DlsApi.c
	gcc -shared -fPIC -O2 -Wall -o $@ $<

test: all
	xvfb-run -a mono $(XUNIT) $(TESTS_DIR)/DlsSamples.Tests.dll -parallel none -noshadow

.PHONY: all test
