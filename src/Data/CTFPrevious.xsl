<?xml version="1.0" encoding="utf-8"?>
<!--
  CTF 17.0 (the previous version): the data areas the store keeps sit where they sit in 18.0, so
  this is the same transformation into rows of the store (see CTFCurrent.xsl).
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:include href="CTFCurrent.xsl"/>
</xsl:stylesheet>
