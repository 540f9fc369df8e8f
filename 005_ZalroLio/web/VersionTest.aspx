<%@ Page Language="C#" Inherits="VersionTest" %>
<!DOCTYPE html>
<html>
<head>
    <title>Version Test</title>
</head>
<body>
    <p><%= resultsString %></p>
</body>
</html>
