<?xml version="1.0" encoding="utf-8"?>
<!-- Renders one side of a comparison as XHTML: each region is placed where the worksheet puts it
     and its class is the change type that diff-results gives it on the side named by
     sourcedoctype ("source" or "target"): add, remove, change, or null when unchanged. Images
     are written out through local-functions. The ws namespace is set to the worksheet's own by
     TransformLoader. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
	xmlns:ws="http://worksheets.example/worksheet"
	xmlns:local="local-functions" xmlns:diff="diff-results"
	xmlns="http://www.w3.org/1999/xhtml" exclude-result-prefixes="ws local diff">
	<xsl:param name="sourcedoctype"/>
	<xsl:strip-space elements="*"/>

	<xsl:template match="/ws:worksheet">
		<html>
			<head>
				<title><xsl:value-of select="$sourcedoctype"/></title>
				<style>.add{background:#cfc} .remove{background:#fcc} .change{background:#ffc}</style>
			</head>
			<body>
				<div style="position:relative;width:{local:calcXMCDWidth(ws:regions/ws:region)}px;height:{local:calcXMCDHeight(ws:regions/ws:region)}px">
					<xsl:apply-templates select="ws:regions/ws:region"/>
				</div>
			</body>
		</html>
	</xsl:template>

	<xsl:template match="ws:region">
		<div id="region-{@region-id}" class="{diff:GetRegionChangeType(string(@region-id), $sourcedoctype)}"
			style="position:absolute;left:{@left}px;top:{@top}px;width:{@width}px;height:{@height}px">
			<xsl:apply-templates/>
		</div>
	</xsl:template>

	<xsl:template match="ws:image">
		<img src="{local:writeImage(., '', 'png')}"/>
	</xsl:template>
</xsl:stylesheet>
