<%@ WebHandler Class="JSON.Logistics.Garmerex.GenerateLabels" %>
