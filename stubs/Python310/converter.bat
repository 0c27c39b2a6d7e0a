@echo off
rem Stands in for the bundled Python runtime's converter script: writes the PNG (%2) of a TIFF (%1).
"%~dp0RasterPng.exe" png %*
