<?xml version="1.0" encoding="utf-8"?>
<!-- Cleans a worksheet before it is diffed: keeps the worksheet element, its attributes and its
     regions, and drops the whitespace between elements, so the regions sit at depth three of the
     diffgram and its match positions count regions only. The ws namespace is set to the
     worksheet's own by TransformLoader. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
	xmlns:ws="http://worksheets.example/worksheet">
	<xsl:strip-space elements="*"/>

	<xsl:template match="/ws:worksheet">
		<xsl:copy>
			<xsl:apply-templates select="@*|ws:regions"/>
		</xsl:copy>
	</xsl:template>

	<xsl:template match="@*|node()">
		<xsl:copy>
			<xsl:apply-templates select="@*|node()"/>
		</xsl:copy>
	</xsl:template>
</xsl:stylesheet>
