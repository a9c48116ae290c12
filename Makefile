R = -r:System.Windows.Forms,System.Drawing

rubik.exe: src/*.cs
	mcs -out:$@ $R $^

test: rubik.exe
	mcs -out:test.exe -r:$< $R tests/Test.cs
	xvfb-run -a mono test.exe
