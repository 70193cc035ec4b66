<%@ Control Language="C#" %>
<p class="wait">Rendering the report&hellip;</p>
