# Sets RustDesk's language to Portuguese: lang = 'pt' in [options].
param([switch]$ConfigureOnly)
$ErrorActionPreference = 'Stop'
$dir = Join-Path $env:APPDATA 'RustDesk\config'
$file = Join-Path $dir 'RustDesk_local.toml'
$table = ''
$lines = @(foreach ($line in @(if (Test-Path $file) { Get-Content $file })) {
    if ($line -match '^\s*\[') { $table = $line.Trim() }
    if ($table -ne '[options]' -or $line -notmatch '^\s*lang\s*=') { $line }
    if ($line.Trim() -eq '[options]') { "lang = 'pt'"; $found = $true }
})
if (!$found) { $lines += '[options]', "lang = 'pt'" }
New-Item -ItemType Directory -Force $dir | Out-Null
Set-Content $file $lines
