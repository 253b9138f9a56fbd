#!/usr/bin/env bash
# Stand-in for the Windows PC that cjp_install runs on, and the way to start it: stubs/start.sh [FOLDER].
# In FOLDER (a new temporary folder when none is given) it lays out each Windows path of Form1 as it
# resolves under Mono (see README), then runs the built program there as its users do, with no arguments.
set -eu
here="$(cd "$(dirname "$0")" && pwd)"
dir="${1:-$(mktemp -d)}"
mkdir -p "$dir"
dir="$(cd "$dir" && pwd)"
cd "$dir"

# The setup folder, which Form1 names as C:\Program Files (x86)\LANVOFEN\cjp_install_setup: under Mono a
# relative folder of that name. It holds the program, the Python installer, the scripts, sounds and wheels.
setup="C:/Program Files (x86)/LANVOFEN/cjp_install_setup"
mkdir -p "$setup/cjpython" "$setup/libs"
cp -r "$here/../src/bin/Debug/net48/." "$setup/"
cp "$here/python-3.12.3-amd64.exe" "$setup/"
for script in codejumper constant midi sample sound soundgroup soundplayer threads customsounds u2p4 numberinputdb sqliteu2p; do
  echo "# stand-in for the cjpython script $script.py" > "$setup/cjpython/$script.py"
done
# A FOLDER that already holds the Sounds folder or the user's home keeps it as it is.
if [ ! -d "$setup/Sounds" ]; then
  mkdir -p "$setup/Sounds/effects"
  echo "stand-in sound" > "$setup/Sounds/click.wav"
  echo "stand-in sound" > "$setup/Sounds/effects/bell.wav"
fi
wheels=$(mktemp -d)
for whl in numpy-2.3.1-cp312-cp312-win_amd64.whl PyAudio-0.2.14-cp312-cp312-win_amd64.whl \
    pygame-2.6.1-cp312-cp312-win_amd64.whl pywin32-308-cp312-cp312-win_amd64.whl \
    watchdog-6.0.0-py3-none-win_amd64.whl cffi-1.17.1-cp312-cp312-win_amd64.whl \
    pycparser-2.22-py3-none-any.whl soundfile-0.13.1-py2.py3-none-win_amd64.whl \
    python_vlc-3.0.21203-py3-none-any.whl sound_player-0.5.1-py3-none-any.whl; do
  package="${whl%%-*}"
  package="${package,,}"
  version="${whl#*-}"
  version="${version%%-*}"
  mkdir -p "$wheels/$package" "$wheels/$package-$version.dist-info"
  echo "# stand-in for the $package package" > "$wheels/$package/__init__.py"
  case "$package" in cffi) requires="pycparser" ;; soundfile) requires="cffi numpy" ;; *) requires="" ;; esac
  { printf 'Metadata-Version: 2.1\nName: %s\nVersion: %s\n' "$package" "$version"
    for need in $requires; do echo "Requires-Dist: $need"; done; } > "$wheels/$package-$version.dist-info/METADATA"
  (cd "$wheels" && python3 -m zipfile -c "$dir/$setup/libs/$whl" "$package" "$package-$version.dist-info")
done
rm -rf "$wheels"
# Directory.GetDirectories and GetFiles ignore MONO_IOMAP: Sounds is found only under its Windows name.
ln -sfn "$setup/Sounds" 'C:\Program Files (x86)\LANVOFEN\cjp_install_setup\Sounds'

# The user's home: the desktop, and the LocalState folder of the installed app package.
home="$dir/home/user"
[ -d "$home" ] || mkdir -p "$home/Desktop" "$home/Local/Packages/10646LZCalveLix.Connect2Code_4kt8fyfkb1j6w/LocalState"

set +e
HOME="$home" windir='C:\Windows' MONO_IOMAP=all xvfb-run -a mono "$setup/cjp_install.exe"
code=$?
echo "exit code: $code"
echo "folder: $dir"
