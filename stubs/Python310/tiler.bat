@echo off
rem Stands in for the bundled Python runtime's tiler script: writes %2\z\x\y.png tiles of an image (%1).
"%~dp0RasterPng.exe" tiles %*
